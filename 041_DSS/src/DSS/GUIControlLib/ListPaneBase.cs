/*
 * Base class for the list panes that show dictations, documents and logs. It reaches the focused
 * grid only through the virtual CurrentView, CurrentViewEx, Views and ViewsEx members, which
 * return null here, so subclasses must override them before any selection property or button check
 * can give a non-empty answer. Each *Check method reads the folder type, the device, the selection
 * counts, DataLossPrevention and CommonMethods.GetFOCommandCheck in a fixed order and returns
 * false at the first failed gate. Item added, deleted and changed subscriptions are forwarded to
 * the shared FileOperation, command handlers arrive through write-only properties, and focus entry
 * re-raises the current-cell notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using OptionManagement;
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.UtilityLib;
using DSS.PlayerLib;
using FolderType = DSS.FileOperationLib.FolderType;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Viewの表示/操作を定義する抽象クラスです。
    /// </summary>
    /// <remarks class="implement">
    /// 利用者機能 ViewPane
    /// </remarks>
    public class ListPaneBase : PaneBase
    {
        #region フィールド
        /// <summary>
        /// Shared file-operation service taken from AppCoreModule in the constructor. The
        /// ItemAddedHander, ItemDeletedHander and ItemChangedHandler accessors forward
        /// subscriptions to it and silently drop them while it is null.
        /// </summary>
        protected FileOperation fileOperation;
        /// <summary>
        /// Filled only through the write-only CellClickEvent property; the constructor resets it to
        /// null.
        /// </summary>
        private DataGridViewCellEventHandler cellClickEvent;
        /// <summary>
        /// Each handler field from here through addToAdaptationWaitingList is assigned through a
        /// matching write-only property further down, so callers wire the commands after
        /// construction rather than through the constructor.
        /// </summary>
        private EventHandler play;               // 再生イベントのハンドラです。
        private EventHandler addToRecognitionQueue;  // 認識待ちリストに登録のイベントのハンドラです。
        private EventHandler editDictation;      // ディクテーションの編集イベントのハンドラです。
        private EventHandler convertDictation;   // ディクテーションの変換イベントのハンドラです。
        private EventHandler encrypt;            // 暗号化イベントのハンドラです。
        private EventHandler decrypt;            // 復号化イベントのハンドラです。
        private EventHandler editJobData;        // ジョブ情報編集イベントのハンドラです。
        private EventHandler submitForEmail;     // Eメールによる送信イベントのハンドラです。
        private EventHandler submitForFTP;       // ネットワーク送信イベントのハンドラです。
        private EventHandler openDocument;       // 文書を開く操作のイベントのハンドラです。
        private EventHandler associateWithDocument;   // 文書との関連付け操作のイベントのハンドラです。
        private EventHandler removeAssociateWithDocument;  // 文書との関連付け解除操作のイベントのハンドラです。
        private EventHandler copyToFolder;       // フォルダ作成操作のイベントのハンドラです。
        private EventHandler moveToFolder;       // フォルダ移動操作のイベントのハンドラです。
        private EventHandler delete;             // 削除操作のイベントのハンドラです。
        private EventHandler restore;            // 復元操作のイベントのハンドラです。
        private EventHandler startTranscription; // 書き起こし操作のイベントのハンドラです
        private EventHandler changeStatus;       // 文字起こし進捗状況更新のイベントのハンドラです
        private EventHandler addToAdaptationWaitingList; // 辞書適用データを適用待ちフォルダへ移動させるイベントのハンドラです
        /// <summary>
        /// Public field that is also the target of the write-only SelectionChangedEvent property.
        /// NotifySelectChanged invokes it with CurrentView as sender and null event args, so
        /// handlers must not rely on the args.
        /// </summary>
        public EventHandler selectionChangedEvent;  // 選択項目の状態の変化のイベントのハンドラです。
        /// <summary>
        /// Relayed by the protected listView_CurrentCellChanged, which subclasses can attach to
        /// their own grids' cell-change notifications.
        /// </summary>
        protected EventHandler currentCellChangedEvent;// 選択セルが変更された時のイベントハンドラです。
        /// <summary>
        /// Supplied through the PlayStopCheck property and invoked by PlayStopCheckMethod, which
        /// calls it directly, so it has to be assigned before that method runs.
        /// </summary>
        private playStopCheck playstopcheck;                    // 再生ボタンのチェック

        /// <summary>
        /// Injected through the PlayButtonEventOperation property. EditDictationCheck,
        /// ResumeVoiceRecognitionCheck and StartTextCorrectionWindowCheck return false while it is
        /// null, so those commands stay disabled until it is set.
        /// </summary>
        protected PlayButtonEventOperation playButtonOperation;

        /// <summary>
        /// Backing delegate for the public CalcSumContents event; its add and remove accessors
        /// combine handlers into this field.
        /// </summary>
        private event ItemStatusChangedEventHandler calcSumContents;

        /// <summary>
        /// イントロスキャン停止イベントです。
        /// </summary>
        public event EventOperation.IntroScanStopEvent IntroScanStop;

        /// <summary>
        /// Signature of the play/stop test that PlayStopCheckMethod passes straight through: true
        /// when playback can be stopped, false when it can be started.
        /// </summary>
        public delegate bool playStopCheck();

        #endregion

        #region 目次
        /// --------
        /// 1.メソッド
        /// ---- 
        /// ・ListPaneBase（）
        /// ・SelectLastSelectedItem
        /// ・GetTargetView
        /// ・ColumnSettings
        /// ・AddToRecognitionQueueCheck
        /// ・EditDictationCheck
        /// ・ResumeVoiceRecognitionCheck
        /// ・StartTextCorrectionWindowCheck
        /// ・ConvertDictationCheck
        /// ・ImportDictationCheck
        /// ・ExportDictationCheck
        /// ・SplitCheck
        /// ・joinCheck
        /// ・EncryptCheck
        /// ・DecryptCheck
        /// ・OpenDocumentCheck
        /// ・AssociateWithDocumentCheck
        /// ・RemoveAssociationWithDocumentCheck
        /// ・EditJobDataCheck
        /// ・ChangeStatusCheck
        /// ・StartTranscribeOrCorrectionCheck
        /// ・StartTranscriptionCheck
        /// ・CutCheck
        /// ・CopyCheck
        /// ・DeleteCheck
        /// ・CopyToFolderCheck
        /// ・MoveToFolderCheck
        /// ・NotifySelectChanged
        /// 
        /// 2.プロパティ
        /// ---
        /// ・SelectedWorkItemCount
        /// ・SelectedDictationsCount
        /// ・SelectedDocumentsCount
        /// ・SelectedLogsCount
        /// ・PlayButtonEventOperation
        /// ・CellClickEvent
        /// ・SelectionChangedEvent
        /// ・CurrentCellChangedEvent
        /// ・Folder
        /// ・PlayHandler
        /// ・AddToRecognitionQueueHandler
        /// ・EditDictationHandler
        /// ・ConvertDictationHandler
        /// ・DecryptHandler
        /// ・EditJobDataHandler
        /// ・SubmitForEmailHandler
        /// ・SubmitForFTPHandler
        /// ・OpenDocumentHandler
        /// ・AssociateWithDocumenttHandler
        /// ・RemoveAssociateWithDocumenttHandler
        /// ・CopyToFolderHandler
        /// ・MoveToFolderHandler
        /// ・DeleteHandler
        /// ・RestoreHandler
        /// ・StartTranscriptionHandler
        /// ・ChangeStatusHandler
        /// ・Isupdate
        /// ・AllDictations
        /// ・AllDocuments
        /// ・SelectedDictations
        /// ・SelectedDocuments
        /// ・CountSelect
        /// ・CurrentDictation
        /// ・CurrentDocument
        /// --------
        #endregion

        #region ListPaneBase コンストラクタ

        /// <summary>
        /// Viewの表示/操作を定義する抽象クラスのコンストラクタです。
        /// </summary>
        public ListPaneBase()
        {
            // Designer setup runs first so the components container exists before the rest of
            // construction and before Dispose could need it.
            InitializeComponent();

            cellClickEvent = null;

            // When AppCoreModule returns no FileOperation the constructor stops here, so the Enter
            // handler below is never attached and ListPaneBase_Enter will not refresh the
            // current-cell state for this pane.
            fileOperation = AppCoreModule.GetFileOperation();
            if (this.fileOperation == null)
            {
                return;
            }

            this.playButtonOperation = null;

            // Entering the pane re-raises the grid's current-cell notification, so anything
            // listening can re-evaluate command buttons for the pane that just got focus.
            this.Enter += new System.EventHandler(ListPaneBase_Enter);

            this.calcSumContents = null;
        }
        #endregion

        #region ListPaneBase 共通メソッド

        /// <summary>
        /// Custom accessors route subscriptions into the private calcSumContents delegate. Adding
        /// with += keeps earlier subscribers, and removing a handler that was never added leaves
        /// the delegate unchanged.
        /// </summary>
        public event ItemStatusChangedEventHandler CalcSumContents
        {
            add
            {
                this.calcSumContents += value;
            }

            remove
            {
                this.calcSumContents -= value;
            }
        }

        /// <summary>
        /// フォーカスのある画面の現在選択されているワークアイテム数を返却する
        /// </summary>
        /// <remarks class="implement"></remarks>
        public int SelectedWorkItemCount
        {
            get
            {
                // Counts every selected work item in the current grid, whatever its kind; without
                // a grid the answer is 0 rather than an exception.
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return 0;
                }

                return view.SelectedWorkItemCount;
            }
        }

        /// <summary>
        /// フォーカスのある画面の現在選択されているディクテーション数を返却する
        /// </summary>
        /// <remarks class="implement"></remarks>
        public int SelectedDictationsCount
        {
            get
            {
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return 0;
                }

                // FindAll keeps only DictationReference items, so this can differ from
                // SelectedDictations.Count. With two dictations and one document selected this
                // returns 2, while SelectedDictations holds three entries, one of them null.
                return view.SelectedWorkItems.FindAll(x => x is DictationReference).Count;
            }
        }

        /// <summary>
        /// フォーカスのある画面の現在選択されている文書数を返却する
        /// </summary>
        /// <remarks class="implement"></remarks>
        public int SelectedDocumentsCount
        {
            get
            {
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return 0;
                }

                // Same filter for DocumentReference; a selection of three dictations returns 0
                // here even though SelectedDocuments would hold three null entries.
                return view.SelectedWorkItems.FindAll(x => x is DocumentReference).Count;
            }
        }

        /// <summary>
        /// フォーカスのある画面の現在選択されているログ数を返却する
        /// </summary>
        /// <remarks class="implement"></remarks>
        public int SelectedLogsCount
        {
            get
            {
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return 0;
                }

                // Logs are counted only when the current grid is a LogListView; any other grid
                // reports 0 even with rows selected, which lets DeleteCheck treat a log selection
                // on its own.
                if (!(view is LogListView))
                {
                    return 0;
                }

                return view.SelectedWorkItemCount;
            }
        }

        /// <summary>
        /// フォーカスのある画面の現在選択されている音声認識待ちリストの数を返却する
        /// </summary>
        /// <remarks class="implement"></remarks>
        public int SelectedSpeechRecognitionCount
        {
            get
            {
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return 0;
                }

                // There is no view-type filter here, so the result equals SelectedWorkItemCount
                // for any grid.
                return view.SelectedWorkItemCount;
            }
        }

        /// <summary>
        /// 客先個別処理の再生ボタン制御処理へのデリゲート
        /// </summary>
        /// <remarks class="implement"></remarks>
        public PlayButtonEventOperation PlayButtonEventOperation
        {
            get { return this.playButtonOperation; }
            set { this.playButtonOperation = value; }
        }

        /// <summary>
        /// 再生停止チェック処理
        /// </summary>
        /// <remarks class="implement"></remarks>
        public playStopCheck PlayStopCheck
        {
            set { this.playstopcheck = value; }
            get { return this.playstopcheck; }
        }

        /// <summary>
        /// Viewのセルがクリックされたときの処理を設定するプロパティです。
        /// </summary>
        public DataGridViewCellEventHandler CellClickEvent
        {
            // Write-only; the handler is kept in cellClickEvent, which the constructor sets to
            // null first.
            set { cellClickEvent = value; }
        }

        /// <summary>
        /// Viewのアイテムの選択状態が変化したときの処理を設定するプロパティです。
        /// </summary>
        public EventHandler SelectionChangedEvent
        {
            set { selectionChangedEvent = value; }
        }

        /// <summary>
        /// Viewの選択セルが変化したときの処理を設定するプロパティです。
        /// </summary>
        public EventHandler CurrentCellChangedEvent
        {
            set { currentCellChangedEvent = value; }
        }

        /// <summary>
        /// 現在表示中の一覧View
        /// </summary>
        public virtual DSSDataGridView CurrentView { get { return null; } }

        /// <summary>
        /// 現在表示中の一覧View
        /// </summary>
        public virtual GeneralDataGridView CurrentViewEx { get { return null; } }

        /// <summary>
        /// 現在登録されているViewのリスト
        /// </summary>
        public virtual List<DSSDataGridView> Views { get { return null; } }

        /// <summary>
        /// 現在登録されているViewのリスト
        /// </summary>
        public virtual List<GeneralDataGridView> ViewsEx { get { return null; } }

        /// <summary>
        /// D-SSClient設定ファイルのGridLines（罫線表示）のチェックを取得します。true：罫線を表示
        /// </summary>
        public bool GridLines
        {
            get
            {
                // Read from the saved user settings on every call, not from the grids, so the
                // getter reflects the stored option and not what the setter last pushed to the
                // views.
                OptionManagement.UsrOtherSettings other = UtilDataManager.GetInstance().UserOtherSettings;

                // Missing user settings are treated as gridlines on.
                if (other == null)
                {
                    return true;
                }
                else
                {
                    // Only the value 1 turns gridlines on; 0 or any other value turns them off.
                    if (other.uiGridlines == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            set
            {
                // The setter applies the value to every grid in ViewsEx and does not write it back
                // to the settings, so the getter can disagree afterwards. ViewsEx must be
                // overridden to return a list before this setter is used.
                foreach (GeneralDataGridView view in this.ViewsEx)
                {
                    view.GridLines = value;
                }
            }
        }

        /// <summary>
        /// アイテム追加時に変化を通知するイベントを登録/削除
        /// </summary>
        public event ItemStatusChangedEventHandler ItemAddedHander
        {
            add
            {
                // Without a FileOperation the subscription is dropped; nothing stores it, so a
                // handler added in that state is not attached later. The deleted and changed
                // events below follow the same guard.
                if (this.fileOperation == null)
                {
                    return;
                }
                this.fileOperation.ItemAdded += value;
            }

            remove
            {
                if (this.fileOperation == null)
                {
                    return;
                }
                this.fileOperation.ItemAdded -= value;
            }
        }
        /// <summary>
        /// アイテム削除時に変化を通知するイベントを登録/削除
        /// </summary>
        public event ItemStatusChangedEventHandler ItemDeletedHander
        {
            add
            {
                if (this.fileOperation == null)
                {
                    return;
                }
                // Forwards to FileOperation.ItemDeleted, so the handler is raised by that service
                // and not by this pane.
                this.fileOperation.ItemDeleted += value;
            }

            remove
            {
                if (this.fileOperation == null)
                {
                    return;
                }
                this.fileOperation.ItemDeleted -= value;
            }
        }
        /// <summary>
        /// アイテム変更時に変化を通知するイベントを登録/削除
        /// </summary>
        public event ItemStatusChangedEventHandler ItemChangedHandler
        {
            add
            {
                if (this.fileOperation == null)
                {
                    return;
                }
                // Forwards to FileOperation.ItemChanged under the same null guard as the added and
                // deleted events.
                this.fileOperation.ItemChanged += value;
            }

            remove
            {
                if (this.fileOperation == null)
                {
                    return;
                }
                this.fileOperation.ItemChanged -= value;
            }
        }

        /// <summary>
        /// 選択したフォルダに表示されていたリストの以前の選択状態を保持している場合該当行を選択する。
        /// </summary>
        /// <returns>該当行を選択できたら true、そうでなければ false</returns>
        public override bool SelectLastSelectedItem()
        {
            // No row is selected here: the method focuses the current grid and returns true
            // whenever that grid exists and is visible.
            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return false;
            }

            // A hidden grid is reported as not restored instead of being focused.
            if (!view.Visible)
            {
                return false;
            }

            view.Focus();

            return true;
        }

        public FolderReference Folder
        {
            get
            {
                // Folder of the current grid, or null without one;
                // EnablesAddToAdaptationWaitingList reads its FolderType.
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return null;
                }

                return view.Folder;
            }
        }

        /// <summary>
        /// 再生イベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler PlayHandler { set { play = value; } }
        /// <summary>
        /// 認識待ちリストに登録イベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler AddToRecognitionQueueHandler { set { addToRecognitionQueue = value; } }
        /// <summary>
        /// ディクテーションの編集イベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler EditDictationHandler { set { editDictation = value; } }
        /// <summary>
        /// ディクテーションの変換イベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler ConvertDictationHandler { set { convertDictation = value; } }
        /// <summary>
        /// ディクテーションの機密レベルの設定（暗号化）イベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler EncryptHandler { set { encrypt = value; } }
        /// <summary>
        /// ディクテーションの機密レベルの設定（復号化）イベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler DecryptHandler { set { decrypt = value; } }
        /// <summary>
        /// ジョブ情報編集イベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler EditJobDataHandler { set { editJobData = value; } }
        /// <summary>
        /// Eメールによる送信イベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler SubmitForEmailHandler { set { submitForEmail = value; } }
        /// <summary>
        /// ネットワーク経由の送信イベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler SubmitForFTPHandler { set { submitForFTP = value; } }
        /// <summary>
        /// 文書を開く操作のイベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler OpenDocumentHandler { set { openDocument = value; } }
        /// <summary>
        /// 文書と関連付け操作のイベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler AssociateWithDocumenttHandler { set { associateWithDocument = value; } }
        /// <summary>
        /// 文書との関連付け解除操作のイベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler RemoveAssociateWithDocumenttHandler { set { removeAssociateWithDocument = value; } }
        /// <summary>
        /// フォルダにコピー操作のイベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler CopyToFolderHandler { set { copyToFolder = value; } }
        /// <summary>
        /// フォルダ移動操作のイベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler MoveToFolderHandler { set { moveToFolder = value; } }
        /// <summary>
        /// 削除操作のイベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler DeleteHandler { set { delete = value; } }
        /// <summary>
        /// 復元操作のイベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler RestoreHandler { set { restore = value; } }
        /// <summary>
        /// 書き起こし操作のイベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler StartTranscriptionHandler { set { startTranscription = value; } }
        /// <summary>
        /// 文字起こし進捗状況更新のイベントのハンドラを設定するプロパティです。
        /// </summary>
        public EventHandler ChangeStatusHandler { set { changeStatus = value; } }

        /// <summary>
        /// 辞書適用データを適用待ちフォルダへ移動させるイベントのハンドラ
        /// </summary>
        public EventHandler AddToAdaptationWaitingList { set { addToAdaptationWaitingList = value; } }

        /// <summary>
        /// ファイルコピー時にリストが更新中かどうか
        /// </summary>
        public bool Isupdate
        {
            get
            {
                // Without a grid the list is reported as not updating.
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return false;
                }

                return view.Isupdate;
            }
        }

        /// <summary>
        /// フォーカスのある画面の現在表示中の全ディクテーションを取得するプロパティです。
        /// </summary>
        /// <remarks class="implement"></remarks>
        public List<DictationReference> AllDictations
        {
            get
            {
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return null;
                }

                // ConvertAll with as keeps one entry per item, so document or log rows become null
                // entries. The list length always equals AllWorkItems.Count, and callers must skip
                // nulls.
                return view.AllWorkItems.ConvertAll<DictationReference>(x => x as DictationReference);
            }
        }

        /// <summary>
        /// フォーカスのある画面の現在表示中の全文書を取得するプロパティです。
        /// </summary>
        /// <remarks class="implement"></remarks>
        public List<DocumentReference> AllDocuments
        {
            get
            {
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return null;
                }

                // Same shape as AllDictations: one entry per item, with dictation and log rows as
                // null.
                return view.AllWorkItems.ConvertAll<DocumentReference>(x => x as DocumentReference);
            }
        }

        /// <summary>
        /// フォーカスのある画面の現在表示中の全ログを取得するプロパティです。
        /// </summary>
        /// <remarks class="implement"></remarks>
        public List<LogReference> AllLogs
        {
            get
            {
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return null;
                }

                // Logs come only from a LogListView; any other grid yields null, not an empty
                // list.
                if (!(view is LogListView))
                {
                    return null;
                }

                return view.AllWorkItems.ConvertAll<LogReference>(x => x as LogReference);
            }
        }

        /// <summary>
        /// フォーカスのある画面の指定のディクテーションを選択状態に設定する。
        /// </summary>
        /// <param name="items">誌望ディクテーション</param>
        /// <remarks class="implement"></remarks>
        public void SetDictationSelectItem(List<DictationReference> items)
        {
            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return;
            }

            // The dictations are widened to WorkItemProperties for SetSelectWorkItem. ConvertAll
            // is called on items before any check, so items must not be null.
            List<WorkItemProperties> select = items.ConvertAll<WorkItemProperties>(x => x as WorkItemProperties);
            view.SetSelectWorkItem(select);
        }

        /// <summary>
        /// フォーカスのある画面の指定の文書を選択状態に設定する。
        /// </summary>
        /// <param name="items">指定文書</param>
        /// <remarks class="implement"></remarks>
        public void SetDocumentSelectItem(List<DocumentReference> items)
        {
            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return;
            }

            // Same widening as SetDictationSelectItem; which rows end up selected is decided by
            // the grid's SetSelectWorkItem.
            List<WorkItemProperties> select = items.ConvertAll<WorkItemProperties>(x => x as WorkItemProperties);
            view.SetSelectWorkItem(select);
        }

        /// <summary>
        /// フォーカスのある画面の指定のログを選択状態に設定する。
        /// </summary>
        /// <param name="items">指定ログ</param>
        /// <remarks class="implement"></remarks>
        public void SetLogSelectItem(List<LogReference> items)
        {
            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return;
            }

            if (!(view is LogListView))
            {
                return;
            }

            // Log selection is applied only to a LogListView; on any other grid the call returns
            // without effect.
            List<WorkItemProperties> select = items.ConvertAll<WorkItemProperties>(x => x as WorkItemProperties);
            view.SetSelectWorkItem(select);
        }

        /// <summary>
        /// フォーカスのある画面の現在選択されているディクテーションを取得するプロパティです。
        /// </summary>
        /// <remarks class="implement"></remarks>
        public List<DictationReference> SelectedDictations
        {
            get
            {
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return null;
                }

                // One entry per selected item, with non-dictation items as null. Code that indexes
                // [0] can therefore get null when the first selected item is a document, which is
                // why EditDictationCheck tests dr before the command check.
                return view.SelectedWorkItems.ConvertAll<DictationReference>(x => x as DictationReference);
            }
        }

        /// <summary>
        /// フォーカスのある画面の現在選択されている文書を取得するプロパティです。
        /// </summary>
        /// <remarks class="implement"></remarks>
        public List<DocumentReference> SelectedDocuments
        {
            get
            {
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return null;
                }

                // One entry per selected item, with dictations and logs as null, so Count is the
                // whole selection size and not the document count.
                return view.SelectedWorkItems.ConvertAll<DocumentReference>(x => x as DocumentReference);
            }
        }

        /// <summary>
        /// フォーカスのある画面の現在選択されているログを取得するプロパティです。
        /// </summary>
        /// <remarks class="implement"></remarks>
        public List<LogReference> SelectedLogs
        {
            get
            {
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return null;
                }

                if (!(view is LogListView))
                {
                    return null;
                }

                // Returns null outside a LogListView, matching AllLogs and SelectedLogsCount.
                return view.SelectedWorkItems.ConvertAll<LogReference>(x => x as LogReference);
            }
        }

        /// <summary>
        /// フォーカスのある画面のリストアイテムのSELECT状態を変更するプロパティです。
        /// 先頭から指定件数までの行のうち、ディクテーションまたは文書の行を選択状態にする
        /// </summary>
        /// <remarks class="implement"></remarks>
        public int CountSelect
        {
            set
            {
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return;
                }

                // Walks rows 0 to value-1 and selects those bound to a dictation or document,
                // skipping log rows and rows that are not DSSDataGridViewRow. Existing selections
                // are not cleared. For value 3 over rows [dictation, log, document], rows 0 and 2
                // become selected. Rows[i] is indexed directly, so the value must not exceed the
                // row count.
                int count = value;
                int i = 0;

                for (i = 0; i < count; i++)
                {
                    DSSDataGridViewRow r = view.Rows[i] as DSSDataGridViewRow;

                    if (r == null)
                    {
                        continue;
                    }

                    if ((r.Dictation != null) ||
                        (r.Document != null))
                    {
                        view.Rows[i].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// 現在アソシエーションを行っているリストビューを返します。
        /// </summary>
        /// <returns>アソシエーションを行っているリストビュー。
        /// リストビューがない場合はnullを返します。</returns>
        public DSSDataGridView GetAssociateList()
        {
            // Returns the same grid as CurrentView, so null unless a subclass overrides
            // CurrentView.
            return CurrentView;
        }

        /// <summary>
        /// ファイルのID、PATHからファイルのフォルダを取得、操作を行うリストビューを入替する　
        /// </summary>
        /// <param name="folder">変更チェックを行うフォルダ</param>
        /// <remarks>子クラスで実装する前提です</remarks>
        protected virtual DSSDataGridView GetTargetView(FolderReference folder)
        {
            // The base pane has no grids and returns null; subclasses return the grid for the
            // given folder.
            return null;
        }

        /// <summary>
        /// ファイルのID、PATHからファイルのフォルダを取得、操作を行うリストビューを入替する　
        /// </summary>
        /// <param name="folder">変更チェックを行うフォルダ</param>
        /// <remarks>子クラスで実装する前提です</remarks>
        protected virtual DSSDataGridView GetTargetViewMuchType(FolderReference folder)
        {
            // Also null here; a subclass override supplies the grid.
            return null;
        }

        public void ColumnSettings()
        {
            // Only the current grid is refreshed; other grids get no pending flag, unlike
            // AllColumnSettins.
            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return;
            }

            // カレント画面に列の可視状態を反映
            view.VisibleColumn();
        }

        /// <summary>
        /// Applies column visibility and order to the current grid at once and only flags every
        /// other grid in Views with VisibleChange and OrderChange, so hidden grids can apply the
        /// change when they are next used. CurrentView and Views must both be non-null, which means
        /// a subclass must override them before this is called.
        /// </summary>
        public void AllColumnSettins()
        {
            // カレント画面に可視状態・列順序を反映し、他の画面は反映フラグをオン
            this.CurrentView.VisibleColumn();
            this.CurrentView.OrderColumn();

            foreach (DSSDataGridView view in this.Views)
            {
                if (view == this.CurrentView)
                {
                    continue;
                }

                // The |= adds the bits without clearing flags that are already pending, such as an
                // earlier LabelChange from UpdateAllColumnItemLabelString.
                view.ListChangeValue |=
                    DSSDataGridView.ListChange.VisibleChange |
                    DSSDataGridView.ListChange.OrderChange;
            }
        }

        /// <summary>
        /// Pushes the option item labels to the current grid's columns and context menu and sets
        /// LabelChange on the other grids, mirroring AllColumnSettins. It has the same need for
        /// non-null CurrentView and Views.
        /// </summary>
        public void UpdateAllColumnItemLabelString()
        {
            // カレント画面に項目ラベルを反映し、他の画面はラベル変更フラグをオン
            this.CurrentView.SetOptionItemLabelToColumn();
            this.CurrentView.SetOptionItemLabelToContextMenu();

            foreach (DSSDataGridView view in this.Views)
            {
                if (view == this.CurrentView)
                {
                    continue;
                }

                view.ListChangeValue |=
                    DSSDataGridView.ListChange.LabelChange;
            }
        }

        /// <summary>
        /// 認識待ちリストに登録できるかチェックをします。
        /// [認識待ちリストに登録するボタンの使用不可]
        /// 1.認識排他または認識状態による判定
        /// ・認識実行中（ファイル移動関連）
        /// ・認識実行中あるいは準備中（キュー操作関連）
        /// 
        /// 2.選択中の作業仕掛かりに対する判定
        /// ・選択中のフォルダがスキャン要求読み上げ文書用フォルダだった場合
        /// ・選択ディクテーションがない場合・3.更に選択されている対象フォルダに対する判定が3
        /// ・【SKF用】All フォルダが選択されていた場合。
        /// ・認識スルー・フォルダが選択されていた場合。
        /// ・デバイスから取り込んだデータが選択されていた場合
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool AddToRecognitionQueueCheck()
        {
            //1 認識排他または認識状態による判定
            //選択中のフォルダが読み上げファイルフォルダだった場合は表示しない
            if (this.CheckSRFolderVisibility())
            {
                return false;
            }

            // The read-out folder test ran before the null checks because CheckSRFolderVisibility
            // handles a missing grid itself.
            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return false;
            }

            if (view.Folder == null)
            {
                return false;
            }

            // Adaptation and AdaptationForwarded folders never accept recognition requests.
            if ((view.Folder.FolderType == FolderType.Adaptation) || (view.Folder.FolderType == FolderType.AdaptationForwarded))
            {
                return false;
            }

            //2.選択中の作業仕掛かりに対する判定
            //選択ディクテーションがない場合は表示しない
            if (this.SelectedDictationsCount == 0)
            {
                // Zero dictations ends the check; selected documents alone do not qualify.
                return false;
            }

            //SKF用】All フォルダが選択されていた場合は表示しない
            if (CommonMethods.IsApplyVPNCompliant(CurrentView.Device))
            {
                return false;
            }

            //認識スルー・フォルダが選択されていた場合は表示しない
            if (view.Device != null)
            {
                // The THROUGH_RECEIPT folder types are excluded only when the grid is bound to a
                // device. For example, THROUGH_RECEIPT_IN with a device returns false, while the
                // same folder type on a grid without a device passes to true.
                if ((view.Folder.FolderType == FolderType.THROUGH_RECEIPT_IN) ||
                    (view.Folder.FolderType == FolderType.THROUGH_RECEIPT_FAILED_FILE) ||
                    (view.Folder.FolderType == FolderType.THROUGH_RECEIPT_IN_WAVE) ||
                    (view.Folder.FolderType == FolderType.THROUGH_RECEIPT_IN_ECHO) ||
                    (view.Folder.FolderType == FolderType.THROUGH_RECEIPT_FAIL_FILE) ||
                    (view.Folder.FolderType == FolderType.THROUGH_RECEIPT_FAIL_WAVE) ||
                    (view.Folder.FolderType == FolderType.THROUGH_RECEIPT_FAIL_ECHO))
                {
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        //  [ディクテーションを編集するボタンの使用可]
        //  1.認識排他または認識状態による判定
        //  ・認識実行中（ファイル移動関連）
        //  ・認識実行中あるいは準備中（キュー操作関連）
        //  ・認識シミュレーション音声ファイルの場合
        /// 
        //  2.選択中の作業仕掛かりに対する判定
        //  ・選択中のフォルダがスキャン対象フォルダの場合
        //  ・【SKF用】All フォルダが選択されていた場合
        //  ・2ファイル以上が選択されていた場合
        //  ・選択ディクテーションを再生できない場合
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool EditDictationCheck()
        {
            //1 認識排他または認識状態による判定
            //選択中のフォルダが読み上げファイルフォルダだった場合は表示しない
            if (this.CheckSRFolderVisibility())
            {
                return false;
            }

            // Gate order: read-out folder, grid, folder, at least one dictation, the VPN device
            // test, DataLossPrevention, then the single-dictation tests below.
            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return false;
            }

            if (view.Folder == null)
            {
                return false;
            }

            //2.選択中の作業仕掛かりに対する判定
            //一件も選択されていない場合は処理を行わない
            if (this.SelectedDictationsCount == 0)
            {
                return false;
            }

            //SKF用】All フォルダが選択されていた場合は表示しない
            if (CommonMethods.IsApplyVPNCompliant(CurrentView.Device))
            {
                return false;
            }

            //・情報漏えい対策を行うの場合は表示しない
            if (DataLossPrevention.Enables)
            {
                // When DataLossPrevention.Enables is set, editing is refused whatever is selected;
                // EditJobDataCheck, ChangeStatusCheck and DeleteCheck apply the same rule.
                return false;
            }

            //2ファイル以上が選択されていた場合は表示しない
            if (this.SelectedDictationsCount == 1)
            {
                // Exactly one dictation must be selected and a play-button operation must be
                // installed; a multi-selection goes to the else branch and returns false.
                if (this.playButtonOperation == null)
                {
                    return false;
                }

                // The command check is skipped when the first entry is null, which happens when a
                // document was selected first.
                DictationReference dr = this.SelectedDictations[0];

                if (dr != null)
                {
                    if (!CommonMethods.GetFOCommandCheck(new List<DictationReference>() { dr }, this.CurrentView.Folder, MainCommand.EditDictation))
                    {
                        return false;
                    }
                }

                //音声認識待ちリスト情報を取得
                if (this.ResumeVoiceRecognitionCheck())
                {
                    // A dictation that ResumeVoiceRecognitionCheck accepts is editable even if the
                    // recording-support test below would reject it.
                    return true;
                }

                // Otherwise the answer comes from AudioUtilities.IsSupportRecording for the first
                // selected entry.
                return AudioUtilities.IsSupportRecording(this.SelectedDictations[0]);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 読み上げファイルフォルダを表示中かどうかを返します。
        /// </summary>
        /// <returns>読み上げファイルフォルダを表示中の場合 true</returns>
        public bool CheckSRFolderVisibility()
        {
            // True only for a visible current grid whose folder is READOUT_FILE; a hidden grid
            // showing that folder returns false. Many *Check methods call this first and return
            // false when it is true.
            if ((this.CurrentView != null) && this.CurrentView.Visible &&
                (this.CurrentView.Folder != null) &&
                (this.CurrentView.Folder.FolderType == FolderType.READOUT_FILE))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///  [再開可能].
        ///  1.認識排他または認識状態による判定
        ///  ・認識実行中（ファイル移動関連）
        ///  ・認識実行中あるいは準備中（キュー操作関連）
        ///  ・認識シミュレーション音声ファイルの場合
        /// 
        ///  2.選択中の作業仕掛かりに対する判定
        ///  ・選択中のフォルダがスキャン対象フォルダの場合
        ///  ・【SKF用】All フォルダが選択されていた場合
        ///  ・2ファイル以上が選択されていた場合
        ///  ・読み上げ情報がない場合
        ///  ・選択ディクテーションを再生できない場合
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool ResumeVoiceRecognitionCheck()
        {
            // Shares EditDictationCheck's gates (one dictation, a play-button operation, the
            // EditDictation command check) but skips CheckSRFolderVisibility and
            // DataLossPrevention, then adds the queue-specific tests below.
            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return false;
            }

            if (view.Folder == null)
            {
                return false;
            }

            //2.選択中の作業仕掛かりに対する判定
            //一件も選択されていない場合は処理を行わない
            if (this.SelectedDictationsCount == 0)
            {
                return false;
            }

            //SKF用】All フォルダが選択されていた場合は表示しない
            if (CommonMethods.IsApplyVPNCompliant(CurrentView.Device))
            {
                return false;
            }

            //2ファイル以上が選択されていた場合は表示しない
            if (this.SelectedDictationsCount == 1)
            {
                if (this.playButtonOperation == null)
                {
                    return false;
                }

                DictationReference dr = this.SelectedDictations[0];

                if (dr != null)
                {
                    if (!CommonMethods.GetFOCommandCheck(new List<DictationReference>() { dr }, this.CurrentView.Folder, MainCommand.EditDictation))
                    {
                        return false;
                    }
                }

                //音声認識待ちフォルダの時のみ、
                //・読み上げ情報がある場合
                //音声認識完了フォルダの時のみ、
                //・Dra形式ではない
                //Dra形式の、DRA再生/DRA編集ボタン制御共通条件を満たす場合
                //・DRA再生/DRA編集ボタンの有効化制御のためファイルがロックされていないか判定する
                if (
                    (this.CurrentView.Folder.FolderType == FolderType.SpeechRecognitionQueue)
                    && (dr.DictationProcess == DictationProcess.SCANNED_READOUT))
                {
                    // Every nested test must hold for true: a SpeechRecognitionQueue folder,
                    // SCANNED_READOUT process, status WAITING or ERROR, RecognitionDone, an
                    // existing VRWorkDoc file, a .dra extension compared after ToLower, and no
                    // lock. A queued .dra item whose VRWorkDoc is missing on disk falls through to
                    // false.
                    if ((dr.DictationStatus == DictationStatus.SPEECH_RECOGNITION_WAITING) ||
                          (dr.DictationStatus == DictationStatus.SPEECH_RECOGNITION_ERROR))
                    {
                        if (dr.RecognitionDone)
                        {
                            if (File.Exists(dr.VRWorkDoc))
                            {
                                if (Path.GetExtension(dr.FileName).ToLower() == ".dra")
                                {
                                    if (!dr.IsLocked)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Any failed condition, including a selection other than exactly one dictation, ends
            // here.
            return false;
        }

        /// <summary>
        /// [文字起こし訂正を行うの使用可]
        /// 1.再生排他または再生状態による判定
        /// ・文書と関連づけされていなかった場合
        /// ・再生中
        /// ・一時停止中
        /// 
        /// 2.認識排他または認識状態による判定
        /// ・認識実行中（ファイル移動関連）
        /// ・認識実行中あるいは準備中（キュー操作関連）
        /// 
        /// 3.選択中の作業仕掛かりに対する判定
        /// ・選択中のフォルダがスキャン対象フォルダの場合
        /// ・【SKF用】All フォルダが選択されていた場合
        /// ・2ファイル以上が選択されていた場合
        /// ・選択ディクテーション対応する文書と関連付けがされていなかった場合
        /// 
        /// 4.選択中の作業仕掛かりの情報に対する判定
        /// ・全選択ディクテーションの認識済みフラグがtrueではない場合
        ///  （自動変換のDocファイルの作成を行っていない場合は、読み上げファイルフォルダを表示しない）
        /// </summary>
        /// <param name="isReadOnly">文字起こし訂正参照可能呼び出しかどうか</param>
        /// <remarks class="implement"></remarks>
        public bool StartTextCorrectionWindowCheck(Boolean isReadOnly)
        {
            // There is no CheckSRFolderVisibility call here; StartTranscribeOrCorrectionCheck
            // performs that test before calling in.
            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return false;
            }

            if (view.Folder == null)
            {
                return false;
            }

            //一件も選択されていないか、複数件選択されている場合は処理を行わない
            if ((this.SelectedDictationsCount == 0) || (this.SelectedDictationsCount > 1))
            {
                // Exactly one dictation is required: 0 and 2 or more both return false.
                return false;
            }

            //SKF用】All フォルダが選択されていた場合は表示しない
            if (CommonMethods.IsApplyVPNCompliant(CurrentView.Device))
            {
                return false;
            }

            //再生ボタン制御処理へのデリゲート未設定の場合は処理を行わない
            if (this.playButtonOperation == null)
            {
                return false;
            }

            DictationReference dr = this.SelectedDictations[0];

            if (dr != null)
            {
                // isReadOnly chooses StartCorrection_ReadOnly instead of StartCorrection for the
                // command check.
                if (!CommonMethods.GetFOCommandCheck(new List<DictationReference>() { dr }, this.CurrentView.Folder, isReadOnly ? MainCommand.StartCorrection_ReadOnly : MainCommand.StartCorrection))
                {
                    return false;
                }
            }
            //選択ディクテーションに関連付けされているドキュメント、ディクテーションがない場合は処理を行わない

            //選択ディクテーションの認識済みフラグがTrue、かつ
            //(LinkFilePath、またはVRWorkDocが存在する場合)、かつ
            //dra形式のファイルではない場合は訂正を行うボタンを表示する
            if (dr.RecognitionDone)
            {
                // Either the linked file or the VR work document must exist on disk, and .dra
                // files are rejected. ResumeVoiceRecognitionCheck requires .dra, so the two never
                // both accept the same dictation.
                if (File.Exists(dr.LinkFilePath) || File.Exists(dr.VRWorkDoc))
                {
                    if (Path.GetExtension(dr.FileName).ToLower() != ".dra")
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// [ファイル変換を行うボタンの使用可]
        /// 1.認識排他または認識状態による判定
        /// ・認識実行中（ファイル移動関連）
        /// ・認識実行中あるいは準備中（キュー操作関連）
        /// 
        /// 2.ファイル変換可否に関わる判定
        /// 
        /// 3.選択中の作業仕掛かりに対する判定
        /// ・選択中のフォルダがスキャン対象フォルダの場合
        /// ・【SKF用】All フォルダが選択されていた場合
        /// 
        /// 4.文字起こし状況
        /// 
        /// 5.選択中の作業仕掛かりの情報に対する判定
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool ConvertDictationCheck()
        {
            //1 認識排他または認識状態による判定
            //選択中のフォルダが読み上げファイルフォルダだった場合は表示しない
            if (this.CheckSRFolderVisibility())
            {
                return false;
            }

            // Gate order: read-out folder, grid, folder, at least one dictation, the Convert
            // command check, then the device-only folder exclusion.
            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return false;
            }

            if (view.Folder == null)
            {
                return false;
            }

            //選択ディクテーションがなければ表示しない
            if (this.SelectedDictationsCount == 0)
            {
                return false;
            }

            if (SelectedDictations != null)
            {
                // The whole selection list, null entries for documents included, goes to the
                // Convert command check.
                if (!CommonMethods.GetFOCommandCheck(SelectedDictations, this.CurrentView.Folder, MainCommand.Convert))
                {
                    return false;
                }
            }

            //認識スルー・フォルダが選択されていた場合は表示しない
            if (view.Device != null)
            {
                // Same device-only THROUGH_RECEIPT exclusion as AddToRecognitionQueueCheck.
                if ((view.Folder.FolderType == FolderType.THROUGH_RECEIPT_IN) ||
                    (view.Folder.FolderType == FolderType.THROUGH_RECEIPT_FAILED_FILE) ||
                    (view.Folder.FolderType == FolderType.THROUGH_RECEIPT_IN_WAVE) ||
                    (view.Folder.FolderType == FolderType.THROUGH_RECEIPT_IN_ECHO) ||
                    (view.Folder.FolderType == FolderType.THROUGH_RECEIPT_FAIL_FILE) ||
                    (view.Folder.FolderType == FolderType.THROUGH_RECEIPT_FAIL_WAVE) ||
                    (view.Folder.FolderType == FolderType.THROUGH_RECEIPT_FAIL_ECHO))
                {
                    return false;
                }
            }
            return true;
        }

        public bool ImportDictationCheck()
        {
            // No selection or folder condition applies to import.
            return true;
        }
        /// <summary>
        /// [エクスポート機能]
        /// 1.再生排他または再生状態による判定
        /// ・文書と関連づけされていなかった場合
        /// ・再生中
        /// ・一時停止中
        /// 
        /// 2.認識排他または認識状態による判定
        /// ・認識実行中（ファイル移動関連）
        /// ・認識実行中あるいは準備中（キュー操作関連）
        /// 
        /// 3.選択中の作業仕掛かりに対する判定
        /// ・選択中のフォルダがスキャン対象フォルダの場合
        /// ・1ファイル以上が選択されていない場合
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool ExportDictationCheck()
        {
            //認識排他または認識状態による判定
            if (this.CheckSRFolderVisibility())
            {
                return false;
            }

            // デバイスから取り込んだデータは表示しない(利用者画面は設定しない)
            if ((CurrentView == null) || (CurrentView.Device != null))
            {
                // A missing grid and a device-bound grid both disable export.
                return false;
            }

            if (this.SelectedDictationsCount != 0)
            {
                // Dictations enable export only if the Export command check accepts the selection;
                // if it does not, a selected document can still enable it below.
                if (CommonMethods.GetFOCommandCheck(this.SelectedDictations, this.CurrentView.Folder, MainCommand.Export))
                {
                    return true;
                }
            }

            if ((this.SelectedDocuments != null) && (this.SelectedDocumentsCount != 0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 分割ボタンを活性化するかチェックをします
        /// ディクテーションが単一かどうかチェックをします
        /// 1.認識排他または認識状態による判定
        /// ・認識実行中(移動系)
        /// ・認識実行中または認識準備中(キュー)
        /// 
        /// 3.選択中の作業仕掛かりに対する判定
        /// ・選択中のフォルダをスキャン対象フォルダの場合
        /// ・1ファイル以上選択されている場合
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool SplitCheck()
        {
            //1 認識排他または認識状態による判定
            //選択中のフォルダが読み上げファイルフォルダだった場合は表示しない
            if (this.CheckSRFolderVisibility())
            {
                return false;
            }

            if (this.CurrentView == null)
            {
                return false;
            }

            // Split needs exactly one dictation; the first selected entry goes alone to the Split
            // command check and its result decides.
            if (this.SelectedDictationsCount == 1)
            {
                if (!CommonMethods.GetFOCommandCheck(new List<DictationReference>() { this.SelectedDictations[0] }, this.CurrentView.Folder, MainCommand.Split))
                {
                    return false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// 結合ボタンを活性化するかチェックをします。
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool joinCheck()
        {
            //1 認識排他または認識状態による判定
            //選択中のフォルダが読み上げファイルフォルダだった場合は表示しない
            if (this.CheckSRFolderVisibility())
            {
                return false;
            }

            if (this.CurrentView == null)
            {
                return false;
            }

            if (this.SelectedDictationsCount >= 2)
            {
                // Each selected entry is checked alone by reusing a one-item list, and the method
                // returns true as soon as two entries pass. With four selected where only the
                // first and third pass, it returns true at the third; if only one passes, the loop
                // ends and false is returned.
                int count = 0;
                List<DictationReference> list = new List<DictationReference>();
                foreach (var temp in this.SelectedDictations)
                {
                    list.Add(temp);
                    if (CommonMethods.GetFOCommandCheck(list, this.CurrentView.Folder, MainCommand.Join))
                    {
                        count++;
                    }
                    list.Clear();
                    if (count >= 2)
                    {
                        return true; ;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// [機密レベルの設定]
        /// 認識エラーが発生しているものが含まれない場合
        /// 
        /// 1.認識排他または認識状態による判定
        /// ・認識実行中（ファイル移動関連）
        /// ・認識実行中あるいは準備中（キュー操作関連）
        /// 
        /// 2.暗号化を可能かどうか
        /// 
        /// 3.選択中の作業仕掛かりに対する判定
        /// ・選択中のフォルダがスキャン対象フォルダの場合
        /// 
        /// 4.選択の中に正常に暗号化されていないファイルが存在する場合
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool EncryptCheck()
        {
            //1 認識排他または認識状態による判定
            //選択中のフォルダが読み上げファイルフォルダだった場合は表示しない
            if (this.CheckSRFolderVisibility())
            {
                return false;
            }

            // Gate order: read-out folder, grid, folder, device, the Encrypt command check on the
            // whole selection, then the per-item scans.
            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return false;
            }

            if (view.Folder == null)
            {
                return false;
            }

            if (this.CurrentView.Folder != null)
            {
                if (this.CurrentView.Device != null)
                {
                    // Device-bound grids never offer encryption.
                    return false;
                }

                //選択中のフォルダは暗号化を許可されているか（文書 所有者といった項目で制御）
                if (this.SelectedDictations != null)
                {
                    // The command check covers the whole selection, so a rejection disables the
                    // button even if some entries are unencrypted.
                    if (!CommonMethods.GetFOCommandCheck(this.SelectedDictations, this.CurrentView.Folder, MainCommand.Encrypt))
                    {
                        return false;
                    }
                }

                List<DictationReference> selectedDictations = new List<DictationReference>();

                selectedDictations = this.SelectedDictations;

                //選択中の作業仕掛かり一覧
                if (selectedDictations != null)
                {
                    // 有効なディクテーションの中から一つでも適用可能なものがあれば真を返す
                    for (int dictationNo = 0; dictationNo < selectedDictations.Count; dictationNo++)
                    {
                        // True on the first non-null dictation that is not yet encrypted; a fully
                        // encrypted dictation selection falls through to the document loop.
                        if (selectedDictations[dictationNo] != null && !selectedDictations[dictationNo].IsEncrypted)
                        {
                            return true;
                        }
                    }

                }

                //選択している文書を取得する
                List<DocumentReference> selectedDocuments = new List<DocumentReference>();

                selectedDocuments = this.SelectedDocuments;

                //選択している文書のなかに暗号化されていないものがあるかどうかを判定する
                if (selectedDocuments != null)
                {
                    // Documents follow the same rule, so encrypted dictations mixed with one plain
                    // document still return true.
                    for (int documentNo = 0; documentNo < selectedDocuments.Count; documentNo++)
                    {
                        //選択文書の中の一つでも暗号化処理を行っていない場合は暗号化を行うボタンを表示する
                        if (selectedDocuments[documentNo] != null && !selectedDocuments[documentNo].IsEncrypted)
                        {
                            return true;
                        }
                    }
                }

            }

            return false;
        }

        /// <summary>
        /// [機密レベルの設定の制御]
        /// 機密レベルの設定が不可
        /// 
        /// 1.認識排他または認識状態による判定
        /// ・認識実行中（ファイル移動関連）
        /// ・認識実行中あるいは準備中（キュー操作関連）
        /// 
        /// 2.許可されている機密レベルから暗号化されているのファイ あるかどうか
        /// 
        /// 3.選択中の作業仕掛かりに対する判定
        /// ・選択中のフォルダがスキャン対象フォルダの場合
        /// 
        /// 4.選択の中に正常に暗号化されたファイルが存在する場合
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool DecryptCheck()
        {
            //1 認識排他または認識状態による判定
            //選択中のフォルダが読み上げファイルフォルダだった場合は表示しない
            if (this.CheckSRFolderVisibility())
            {
                return false;
            }

            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return false;
            }

            if (view.Folder == null)
            {
                return false;
            }

            if (this.CurrentView.Folder != null)
            {
                if (this.CurrentView.Device != null)
                {
                    // Device-bound grids never offer decryption.
                    return false;
                }

                //選択中のフォルダは暗号化を許可されているか（文書 所有者といった項目で制御）
                if (this.SelectedDictations != null)
                {
                    if (!CommonMethods.GetFOCommandCheck(this.SelectedDictations, this.CurrentView.Folder, MainCommand.Decrypt))
                    {
                        return false;
                    }
                }

                List<DictationReference> selectedDictations = new List<DictationReference>();

                selectedDictations = this.SelectedDictations;
                //選択中の作業仕掛かり一覧
                if (selectedDictations != null)
                {
                    // 有効なディクテーションの中から一つでも適用可能なものがあれば真を返す
                    for (int dictationNo = 0; dictationNo < selectedDictations.Count; dictationNo++)
                    {
                        // Mirror of EncryptCheck with the IsEncrypted test inverted: any encrypted
                        // dictation, or failing that any encrypted document, enables decryption.
                        if (selectedDictations[dictationNo] != null && selectedDictations[dictationNo].IsEncrypted)
                        {
                            return true;
                        }
                    }
                }

                //選択している文書を取得する
                List<DocumentReference> selectedDocuments = new List<DocumentReference>();
                selectedDocuments = this.SelectedDocuments;
                //選択している文書のなかに暗号化されているものがあるかどうかを判定する
                if (selectedDocuments != null)
                {
                    for (int documentNo = 0; documentNo < selectedDocuments.Count; documentNo++)
                    {
                        //選択文書の中の一つでも暗号化処理を行っている場合は復号化を行うボタンを表示する
                        if (selectedDocuments[documentNo] != null && selectedDocuments[documentNo].IsEncrypted)
                        {
                            return true;
                        }
                    }
                }

            }

            return false;
        }

        /// <summary>
        /// [文書を開く使用可]
        /// 1.選択中のフォルダがAll及び条件一致するファイルのみが表示される場合
        /// ・音声認識待ち一覧・音声認識完了一覧
        /// ・音声認識待ちリスト精査ダイアログ・精査済み音声認識待ち一覧・リスト確定処理履歴ダイアログ
        /// ・隠し更新要求受信一覧・隠し更新要求列確認ダイアログ・隠し更新要求設定変更履歴ダイアログ
        /// ・更新モード管理一覧
        /// を選択中の場合
        /// 
        /// 2.ディクテーションの対照が一件も選択されていない場合
        /// 
        /// 3.選択されているディクテーションが、
        ///  文書の関連付けを行っていない場合
        ///  Dra形式のファイルの場合
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool OpenDocumentCheck()
        {

            //1.選択中のフォルダがAll及び条件一致するファイルのみが表示される場合
            if ((this.CurrentView != null) && (this.CurrentView.Folder != null))
            {
                // These folder types disable opening regardless of selection; the switch has no
                // default, so any other type continues to the selection tests.
                switch (this.CurrentView.Folder.FolderType)
                {
                    case FolderType.READIN_RESERVATION:
                    case FolderType.PACK_FAKING:
                    case FolderType.READIN_FAIL:
                    case FolderType.YAKU_FAKING:
                    case FolderType.READIN_YAKU_RESERVATION:
                    case FolderType.READIN_YAKU_FAIL:
                        // Allと条件一致ファイルの場合は文書を開く制御不能
                        return false;
                    case FolderType.SpeechRecognitionQueue:
                        return false;
                    case FolderType.Adaptation:
                    case FolderType.AdaptationForwarded:
                        return false;
                }
            }

            //2.対象一覧のディクテーションの対象が一件も選択されていない場合は文書を開くボタンは表示しない
            if (this.SelectedDocumentsCount == 0)
            {
                // With no documents selected, a null list means there is no grid. Only a single
                // dictation with a non-blank LinkFilePath or VRWorkDoc enables opening, and the
                // paths are not checked on disk, unlike StartTextCorrectionWindowCheck.
                if (this.SelectedDictations == null)
                {
                    return false;
                }

                // 1ファイルの時は関連付けができているかチェックする
                if (this.SelectedDictationsCount == 1)
                {
                    DictationReference dictation = this.SelectedDictations[0];
                    if (!string.IsNullOrWhiteSpace(dictation.LinkFilePath) ||
                        !string.IsNullOrWhiteSpace(dictation.VRWorkDoc))
                    {
                        return true;
                    }
                }
            }
            // 文書はすべて関連付けされているため判定なし
            else
            {
                // Any selected document enables opening without further tests.
                if ((this.SelectedDocuments != null) && (this.SelectedDocumentsCount != 0))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// [文書を関連付けボタンの使用可]
        /// 認識排他または認識状態による判定
        /// ・認識処理に関わるリクエストが一つも存在しない
        /// 
        /// リスト出力が音声認識待ちリスト以外では無い
        /// 辞書適用データではないディクテーションの場合
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool AssociateWithDocumentCheck()
        {
            if (this.CurrentView == null)
            {
                return false;
            }

            if (this.CurrentView.Folder != null)
            {
                // Recognition queue and adaptation folders block association; other folder types
                // continue to the selection test.
                FolderType ft = this.CurrentView.Folder.FolderType;
                switch (ft)
                {
                    case FolderType.SpeechRecognitionQueue:
                        return false;
                    case FolderType.Adaptation:
                    case FolderType.AdaptationForwarded:
                        return false;
                }
            }

            // Exactly one dictation is required, and it must not be adaptation data.
            if (this.SelectedDictationsCount != 1)
            {
                return false;
            }

            if ((this.SelectedDictations[0].IsAdaptationData))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// [文書との関連付け解除の使用可]
        /// 認識排他または認識状態による判定
        /// ・認識処理に関わるリクエストが一つも存在しない
        /// 
        /// リスト出力が音声認識待ちリスト以外では無い
        /// 文書が関連付けされているディクテーションの場合
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool RemoveAssociationWithDocumentCheck()
        {
            // 文書との関連付け解除機能は単一ファイルのみ有効とする　文書の関連付けが行われている場合
            if (this.SelectedDictationsCount != 1)
            {
                // This count test also covers a missing grid: SelectedDictationsCount is 0 without
                // CurrentView, so CurrentView.Folder below is read only when a grid exists.
                return false;
            }

            if (this.CurrentView.Folder != null)
            {
                FolderType ft = this.CurrentView.Folder.FolderType;
                switch (ft)
                {
                    case FolderType.SpeechRecognitionQueue:
                        return false;
                    case FolderType.Adaptation:
                    case FolderType.AdaptationForwarded:
                        return false;
                }
            }


            string linkFilePath = this.SelectedDictations[0].LinkFilePath;
            string VrWorkDoc = this.SelectedDictations[0].VRWorkDoc;

            // Removal is offered when either path is non-blank; whether the files exist is not
            // checked.
            if (string.IsNullOrWhiteSpace(linkFilePath) && string.IsNullOrWhiteSpace(VrWorkDoc))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// [作業状況変更ボタン・ジョブ情報編集ボタンの使用可]
        /// 1.ジョブ情報を編集できないかどうかは別途各ViewのListPaneで別途チェックを行うこと
        /// 
        /// 2.認識排他または認識状態による判定
        /// ・認識実行中（ファイル移動関連）
        /// ・認識実行中あるいは準備中（キュー操作関連）
        /// 
        /// 3.選択中の作業仕掛かりに対する判定
        /// ・選択中のフォルダがスキャン対象フォルダの場合
        /// ・【SKF用】All フォルダが選択されていた場合
        /// ・1ファイル以上が選択されていない場合
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool EditJobDataCheck()
        {
            //認識排他または認識状態による判定
            //選択中のフォルダが読み上げファイルフォルダだった場合は表示しない
            if (this.CheckSRFolderVisibility())
            {
                return false;
            }

            if (this.CurrentView == null)
            {
                return false;
            }

            //【SKF用】All フォルダが選択されていた場合は表示しない
            if (CommonMethods.IsApplyVPNCompliant(CurrentView.Device))
            {
                return false;
            }

            //・情報漏えい対策を行うの場合は表示しない
            if (DataLossPrevention.Enables)
            {
                return false;
            }

            if (this.SelectedDictationsCount >= 1)
            {
                var dic = new List<DictationReference>();
                // Only the first entry of SelectedDictations goes through the EditJobData command
                // check; the rest of a multi-selection is not examined.
                dic.Add(this.SelectedDictations[0]);
                if (dic != null)
                {
                    if (!CommonMethods.GetFOCommandCheck(dic, this.CurrentView.Folder, MainCommand.EditJobData))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// [イントロスキャン読み込みボタンの使用可]
        /// ２．イントロスキャン音声の使用可能な日数の設定に、使用可能な日数が記載されている
        /// 
        /// 4.読み上げファイルフォルダが選択されていない場合
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool IntroScanCheck()
        {
            DSSDataGridView view = this.CurrentView;
            GeneralDataGridView viewEx = this.CurrentViewEx;

            // Two paths: a visible DSSDataGridView is judged by its folder and dictation count;
            // otherwise the GeneralDataGridView from CurrentViewEx is judged by the READOUT folder
            // types.
            if ((view != null) && view.Visible)
            {
                if ((view != null) && (view.Folder != null))
                {
                    if (view.Folder.FolderType == FolderType.AdaptationForwarded)
                    {
                        return false;
                    }
                }

                // One or more dictations enable it in any folder except AdaptationForwarded.
                if (this.SelectedDictationsCount >= 1)
                {
                    return true;
                }
            }
            else
            {
                if ((viewEx != null) && (viewEx.Folder != null))
                {
                    FolderType type = viewEx.Folder.FolderType;
                    if ((type == FolderType.READOUT_IN) ||
                        (type == FolderType.READOUT_FAILED_FILE) ||
                        (type == FolderType.READOUT_FAILD_DATA))
                    {
                        // Here the count comes from viewEx.SelectedDictations rather than
                        // SelectedDictationsCount, because that property reads CurrentView, which
                        // is missing or hidden on this path.
                        if (viewEx.SelectedDictations.Count > 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// [状態変更ボタンの使用可]
        /// 1.認識排他または認識状態による判定
        /// ・認識実行中（ファイル移動関連）
        /// ・認識実行中あるいは準備中（キュー操作関連）
        /// 
        /// 【SKF用】V5.0以降のSKF連携機能
        /// 
        /// 2.選択中の作業仕掛かりに対する判定
        /// ・選択中のフォルダがスキャン対象フォルダの場合
        /// ・1ファイル以上が選択されていない場合
        /// 
        /// 3.選択中の作業仕掛かりの情報に対する判定
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool ChangeStatusCheck()
        {
            if (this.CheckSRFolderVisibility())
            {
                return false;
            }

            // The device test carries its own null check because it runs before the view null
            // check below.
            if ((CurrentView != null) && CommonMethods.IsApplyVPNCompliant(CurrentView.Device))
            {
                return false;
            }

            if (this.SelectedDictationsCount <= 0)
            {
                // A count of zero also covers a missing grid, since SelectedDictationsCount
                // returns 0 then.
                return false;
            }

            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return false;
            }

            if (view.Folder == null)
            {
                return false;
            }

            if (DataLossPrevention.Enables)
            {
                return false;
            }

            // The final decision rests on the ChangeStatus command check for the whole selection.
            if (CommonMethods.GetFOCommandCheck(this.SelectedDictations, this.CurrentView.Folder, MainCommand.ChangeStatus))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 文字起こし訂正/文字起こしのチェックを行います。
        /// </summary>
        /// <returns>文字起こし訂正/文字起こしのチェック結果</returns>
        public bool StartTranscribeOrCorrectionCheck()
        {
            //認識排他または認識状態による判定
            if (this.CheckSRFolderVisibility())
            {
                return false;
            }

            //文字起こし訂正のチェックを行います。
            if (this.StartTextCorrectionWindowCheck(false))
            {
                // Correction is tried first with isReadOnly false; transcription is consulted only
                // when correction is unavailable, so the result is true if either one is possible.
                return true;
            }

            //文字起こしのチェックを行います。
            return this.StartTranscriptionCheck();
        }

        /// <summary>
        /// 文字起こしを行うボタンの制御を行います。
        /// </summary>
        /// <returns>制御結果</returns>
        public bool StartTranscriptionCheck()
        {
            //ディクテーションの対象が一件も選択されていない場合は処理を行わない
            if (this.SelectedDictationsCount == 0)
            {
                return false;
            }

            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return false;
            }

            if (view.Folder == null)
            {
                return false;
            }

            //選択が1件の時のみ
            if (this.SelectedDictationsCount == 1)
            {
                // Only a single-dictation selection reaches the StartTranscription command check;
                // two or more return false.
                if (CommonMethods.GetFOCommandCheck(new List<DictationReference>() { this.SelectedDictations[0] }, this.CurrentView.Folder, MainCommand.StartTranscription))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 切取ボタンの使用可(TRUE)/不可(FALSE)
        /// 1.認識排他または認識状態による判定
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool CutCheck()
        {
            //1 認識排他または認識状態による判定
            //選択中のフォルダが読み上げファイルフォルダだった場合は表示しない
            if (this.CheckSRFolderVisibility())
            {
                return false;
            }

            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return false;
            }

            if (view.Folder == null)
            {
                return false;
            }

            //以降のフォルダを選択している場合は切取ボタンを押下不可にする
            if (view.Folder.FolderType == FolderType.READIN_RESERVATION ||
                view.Folder.FolderType == FolderType.PACK_FAKING ||
                view.Folder.FolderType == FolderType.READIN_FAIL ||
                view.Folder.FolderType == FolderType.YAKU_FAKING ||
                view.Folder.FolderType == FolderType.READIN_YAKU_RESERVATION ||
                view.Folder.FolderType == FolderType.READIN_YAKU_FAIL)
            {
                // These six folder types match the first case group of OpenDocumentCheck.
                return false;
            }

            // The adaptation folders are blocked as well. Unlike CopyCheck, cut does not block
            // READOUT_FAKING.
            if (view.Folder.FolderType == FolderType.Adaptation ||
                view.Folder.FolderType == FolderType.AdaptationForwarded)
            {
                return false;
            }


            // 何も選択されていない場合は表示しない
            if (this.SelectedDictationsCount == 0 &&
                this.SelectedDocumentsCount == 0)
            {
                // Logs are not counted here, so a selection without dictations or documents cannot
                // be cut.
                return false;
            }

            return true;
        }

        /// <summary>
        /// コピーボタンの使用可(TRUE)/不可(FALSE)
        /// 1.認識排他または認識状態による判定
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool CopyCheck()
        {
            //1 認識排他または認識状態による判定
            //選択中のフォルダが読み上げファイルフォルダだった場合は表示しない
            if (this.CheckSRFolderVisibility())
            {
                return false;
            }

            DSSDataGridView view = this.CurrentView;

            if (view == null)
            {
                return false;
            }

            if (view.Folder == null)
            {
                return false;
            }

            //以降のフォルダを選択している場合はコピーボタンを押下不可にする
            if (view.Folder.FolderType == FolderType.READIN_RESERVATION ||
                view.Folder.FolderType == FolderType.PACK_FAKING ||
                view.Folder.FolderType == FolderType.READIN_FAIL ||
                view.Folder.FolderType == FolderType.YAKU_FAKING ||
                view.Folder.FolderType == FolderType.READIN_YAKU_RESERVATION ||
                view.Folder.FolderType == FolderType.READIN_YAKU_FAIL ||
                view.Folder.FolderType == FolderType.READOUT_FAKING)
            {
                // Same list as CutCheck plus READOUT_FAKING.
                return false;
            }

            if (view.Folder.FolderType == FolderType.Adaptation ||
                view.Folder.FolderType == FolderType.AdaptationForwarded)
            {
                return false;
            }

            // 何も選択されていない場合は表示しない
            if ((this.SelectedDictations == null || this.SelectedDictations.Count == 0) &&
                (this.SelectedDocuments == null || this.SelectedDocuments.Count == 0))
            {
                // Both lists carry one entry per selected item, nulls included, so their Count is
                // the full selection size; this test fails only when nothing is selected.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 削除のチェックを行います。
        /// 下記条件を満たしていれば削除を行うボタンのチェックを有効にします。
        ///  ・1.認識排他または認識状態による判定
        ///    ・認識実行中（ファイル移動関連）
        ///    ・認識実行中あるいは準備中（キュー操作関連）
        ///  ・2.選択中の作業仕掛かりに対する判定
        ///    ・選択中のフォルダがスキャン対象フォルダの場合
        ///    ・1ファイル以上が選択されていない場合
        /// </summary>
        /// <returns></returns>
        public bool DeleteCheck()
        {
            // 認識排他または認識状態による判定
            // 選択中のフォルダが読み上げファイルフォルダだった場合は表示しない
            if (this.CheckSRFolderVisibility())
            {
                // Gate order: read-out folder, DataLossPrevention, then dictations, documents and
                // logs in turn.
                return false;
            }

            //・情報漏えい対策を行うの場合は表示しない
            if (DataLossPrevention.Enables)
            {
                return false;
            }

            //選択中のフォルダは削除を許可されているか（ディクテーション 所有者）
            if (this.SelectedDictationsCount != 0)
            {
                // A non-zero count implies CurrentView exists, so CurrentView.Folder is read only
                // when a grid is present.
                if (CommonMethods.GetFOCommandCheck(this.SelectedDictations, this.CurrentView.Folder, MainCommand.Delete))
                {
                    return true;
                }
            }

            //文書が選択されていた場合
            if (this.SelectedDocumentsCount != 0)
            {
                // Documents and logs are deletable without a command check, so a dictation
                // selection that fails its command check can still be deleted through these tests
                // when documents or logs are also selected.
                return true;
            }

            //ログが選択されていた場合
            if (this.SelectedLogsCount != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// フォルダにコピーボタンの使用可(TRUE)/不可(FALSE)
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool CopyToFolderCheck()
        {
            return true;
        }

        /// <summary>
        /// フォルダに移動ボタンの使用可(TRUE)/不可(FALSE)
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool MoveToFolderCheck()
        {
            return true;
        }
        
        /// <summary>
        /// メールで送るボタンの使用可(TRUE)/不可(FALSE)
        /// 選択中のディクテーションを手動で送れる（送信コマンドが許可されている）か、文書が選択されている場合に使用可
        /// </summary>
        public bool SubmitForEmailCheck(bool showError)
        {
            // E-mail and FTP sending share SubmitCheck and differ only in the command passed to
            // it.
            return SubmitCheck(MainCommand.SendDictationManually);
        }

        /// <summary>
        /// FTPで送るボタンの使用可(TRUE)/不可(FALSE)
        /// 選択中のディクテーションをFTPでアップロードできるか、文書が選択されている場合に使用可
        /// </summary>
        public bool SubmitForFTPCheck(bool showError)
        {
            return SubmitCheck(MainCommand.UploadSelectedFiles);
        }

        /// <summary>
        /// 送受信ボタンの使用可(TRUE)/不可(FALSE)
        /// </summary>
        public bool SendAndReceiveCheck()
        {
            // Sending and receiving work on the trays, not on the selection, so the list always
            // allows it.
            return true;
        }

        /// <summary>
        /// The read-out folder, a missing grid and a device-bound grid disable sending. Otherwise
        /// dictations need the given command check, and if that fails, any selected document
        /// enables sending.
        /// </summary>
        private bool SubmitCheck(MainCommand command)
        {
            if (this.CheckSRFolderVisibility() || this.CurrentView == null || this.CurrentView.Device != null)
            {
                return false;
            }
            if (this.SelectedDictationsCount != 0 && CommonMethods.GetFOCommandCheck(this.SelectedDictations, this.CurrentView.Folder, command))
            {
                return true;
            }
            return this.SelectedDocumentsCount != 0;
        }

        /// <summary>
        ///  - SelectAllの使用可(TRUE)/不可(FALSE)
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool EnablesSelectAll()
        {
            //使用不可
            return false;
        }

        /// <summary>
        /// 選択状態の変更を通知する
        /// </summary>
        public void NotifySelectChanged()
        {
            if (this.selectionChangedEvent != null)
            {
                // The current grid is sent as sender and may be null while CurrentView is not
                // overridden.
                this.selectionChangedEvent(this.CurrentView, null);
            }
        }

        /// <summary>
        /// 再生ボタン制御処理
        /// </summary>
        /// <returns>true:停止可能、false:再生可能</returns>
        public bool PlayStopCheckMethod()
        {
            // Invokes the delegate set through PlayStopCheck directly, so that property must be
            // assigned before any call.
            return PlayStopCheck();
        }

        /// <summary>
        /// アダプテーションデータ ファイルウオッチャー管理フォルダを表示中かどうかを返します
        /// </summary>
        /// <returns>アダプテーションデータ ファイルウオッチャー管理フォルダを表示中かどうか</returns>
        public bool IsCurrentViewAdaptationFwd()
        {
            // Unlike CheckSRFolderVisibility, the grid does not have to be visible.
            if ((this.CurrentView != null) &&
                (this.CurrentView.Folder != null) &&
                (this.CurrentView.Folder.FolderType == FolderType.AdaptationForwarded))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// [利用者プロファイルを適用待ちリストへ登録するボタンの使用可否]
        /// 1.スキャン要求読み上げ文書ファイルフォルダが選択されている時は不可
        /// 2.辞書適応受信フォルダが表示されている
        /// 3.選択が１つ以上ある
        /// </summary>
        /// <remarks class="implement"></remarks>
        public bool EnablesAddToAdaptationWaitingList()
        {
            //条件1:スキャン要求読み上げ文書ファイルフォルダが選択されている時は不可
            if (this.CheckSRFolderVisibility())
            {
                return false;
            }

            //2.辞書適応受信フォルダが表示されている
            if ((this.Folder == null) || (this.Folder.FolderType != FolderType.Adaptation))
            {
                // Only the Adaptation folder qualifies; AdaptationForwarded and a missing folder
                // both return false.
                return false;
            }

            //3.一個以上選択されていない場合は不可
            if (this.SelectedDictationsCount < 1)
            {
                return false;
            }

            var optionManager = UtilDataManager.GetInstance().OptionManager;

            return true;
        }

        /// <summary>
        /// カレントのディクテーションを返却します。
        /// </summary>
        public DictationReference CurrentDictation
        {
            get
            {
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return null;
                }

                if (view.CurrentCell == null)
                {
                    return null;
                }

                // A row index of -1 has no row to look up, so null is returned before Rows is
                // indexed.
                if (view.CurrentCell.RowIndex == -1)
                {
                    return null;
                }

                DSSDataGridViewRow r = view.Rows[view.CurrentCell.RowIndex] as DSSDataGridViewRow;

                if (r == null)
                {
                    return null;
                }

                // CurrentDocument and CurrentLog repeat this lookup and return r.Document and
                // r.Log, so the three differ only in which row member they read.
                return r.Dictation;
            }
        }

        /// <summary>
        /// カレントの文書を返却します。
        /// </summary>
        public DocumentReference CurrentDocument
        {
            get
            {
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return null;
                }

                if (view.CurrentCell == null)
                {
                    return null;
                }

                if (view.CurrentCell.RowIndex == -1)
                {
                    return null;
                }

                DSSDataGridViewRow r = view.Rows[view.CurrentCell.RowIndex] as DSSDataGridViewRow;

                if (r == null)
                {
                    return null;
                }

                return r.Document;
            }
        }

        /// <summary>
        /// カレントのログを返却します。
        /// </summary>
        public LogReference CurrentLog
        {
            get
            {
                DSSDataGridView view = this.CurrentView;

                if (view == null)
                {
                    return null;
                }

                if (view.CurrentCell == null)
                {
                    return null;
                }

                if (view.CurrentCell.RowIndex == -1)
                {
                    return null;
                }

                DSSDataGridViewRow r = view.Rows[view.CurrentCell.RowIndex] as DSSDataGridViewRow;

                if (r == null)
                {
                    return null;
                }

                return r.Log;
            }
        }

        #endregion

        #region 選択セル変更イベント
        /// <summary>
        /// 選択セル変更イベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void listView_CurrentCellChanged(object sender, EventArgs e)
        {
            // Passes sender and args through unchanged; with no handler set the change is ignored.
            if (this.currentCellChangedEvent != null)
            {
                this.currentCellChangedEvent(sender, e);
            }
        }
        #endregion

        /// <summary>
        /// 各ファイル操作画面のフォーカスが遷移した場合の画面状態の変更処理用
        /// </summary>
        public virtual void DSSTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// 画面にフォーカスが入った時、ボタンの有効をチェックするイベント
        /// </summary>
        public void ListPaneBase_Enter(object sender, EventArgs e)
        {
            GeneralDataGridView view = this.CurrentViewEx;

            if (view == null)
            {
                return;
            }

            // A grid with no columns has no cell to report, so the notification is skipped.
            if (view.ColumnCount <= 0)
            {
                return;
            }

            // Re-raising the current-cell notification on entry lets subscribers recompute command
            // enablement when this pane gains focus.
            view.NotifyCurrentCellChanged();
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is disposed here; base.Dispose runs whether
            // or not disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
