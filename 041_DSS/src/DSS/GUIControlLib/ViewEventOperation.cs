/*
 * Refreshes the main window's content list while keeping the user's place in it. Refresh raises
 * introStop with true, saves the selected dictations, documents and logs and the current cell,
 * reloads the data, and then restores the cell and the selections. The constructor reads the
 * user's main-window and other settings from the shared UtilDataManager instance. The class also
 * exposes events for toolbar changes and property display, and PropertyViewEvent hides an
 * inherited member.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using DSS.DictationLib;
using DSS.FolderLib;

using DSS;
using DSS.DssFormat;

using System.Resources;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// MdiMainFormの ViewEventOperation 派生クラスです
    /// </summary>
    public partial class ViewEventOperation : EventOperation
    {

        OptionManagement.UsrWcMainWindow optionMainData = null;                     // オプション設定クラス
        OptionManagement.UsrOtherSettings optionOtherData = null;


        #region 列挙体

        /// <summary>
        /// テキスト参照画面で一覧再生画面に戻すための列挙型
        /// </summary>
        public enum SwitchToPlayType
        {
            /// <summary>
            /// 通常
            /// </summary>
            Normal = 0,
        }
        #endregion

        #region デリゲート

        /// <summary>
        /// ツールバー情報通知するデリゲート
        /// </summary>
        public delegate void ToolbarRefresh(CommonMethods.IconSize size);

        #endregion

        #region イベント

        /// <summary>
        /// ツールバー情報通知するイベント
        /// </summary>
        public event EventHandler ToolBarCustomized = null;

        /// <summary>
        /// ツールバー情報通知するイベント
        /// </summary>
        public event ToolbarRefresh toolbarRefresh = null;

        /// <summary>
        /// 頭出しスキャン終了の通知
        /// </summary>
        public event IntroScanStopEvent introStop;
        /// <summary>
        /// フォルダテキスト再生画面閉じる通知
        /// </summary>
        public event ClosedEvent formClose;

        /// <summary>
        /// プロパティ表示通知するイベント
        /// </summary>
        public event EventHandler propertyViewEvent;

        #endregion

        #region コンストラクタ・デストラクタ
        /// <summary>
        /// ViewEventOperationクラスのコンストラクタです
        /// </summary>
        public ViewEventOperation()
        {

            optionMainData = null;
            optionMainData = UtilDataManager.GetInstance().UserMainWindow;

            optionOtherData = null;
            optionOtherData = UtilDataManager.GetInstance().UserOtherSettings;

                                
        }
        #endregion

        #region イベント
        /// <summary>
        /// The new modifier hides an inherited PropertyViewEvent. Handlers added through a
        /// base-typed reference go to the base event, not to propertyViewEvent.
        /// </summary>
        public new event EventHandler PropertyViewEvent
        {
            add { propertyViewEvent += value; }
            remove { propertyViewEvent -= value; }
        }


        #endregion

        #region メソッド
        /// <summary>
        /// 表示を更新する
        /// </summary>
        public override void Refresh()
        {

            // introStop is raised with true before the reload, and only when a subscriber is
            // attached.
            if (null != introStop)
            {
                introStop(true);
            }

            //リフレッシュ前の選択レコードを保存する
            List<DSS.DictationLib.DictationReference> dictationCheckList = this.ContentList.SelectedDictations;
            List<DSS.DictationLib.DocumentReference> documentCheckList = this.ContentList.SelectedDocuments;
            List<DSS.DictationLib.LogReference> logCheckList = this.ContentList.SelectedLogs;
            // リフレッシュ前のカーソル行とカラムインデックスを保存する
            int currentColumnIndex = 0;
            int currentRowIndex = 0;
            // Both saved indices stay 0 when no cell is current.
            if (ContentList.CurrentView.CurrentCell != null)
            {
                currentColumnIndex = ContentList.CurrentView.CurrentCell.ColumnIndex;
                currentRowIndex = ContentList.CurrentView.CurrentCell.RowIndex;
            }
            //データを更新する
            base.ContentList.DataRefresh();
            //カーソルとスクロールの位置を戻す
            if (ContentList.CurrentView.CurrentCell != null && currentColumnIndex < ContentList.CurrentView.ColumnCount && currentRowIndex < ContentList.CurrentView.RowCount && currentColumnIndex != 0)
            {
                // The cell is restored only if a cell is current after the reload, both saved
                // indices fit the new column and row counts, and the column is not 0. For example,
                // a saved (column 2, row 10) with only 8 rows left keeps the default cell. The
                // cell is looked up through the row's owning grid.
                ContentList.CurrentView.CurrentCell = ContentList.CurrentView.CurrentRow.DataGridView[currentColumnIndex, currentRowIndex];
            }
            //保存しておいた選択レコードを戻す
            if (dictationCheckList != null)
            {
                // A null saved list is skipped, and each kind of selection is restored separately.
                this.ContentList.SetDictationSelectItem(dictationCheckList);
            }
            if (documentCheckList != null)
            {
                this.ContentList.SetDocumentSelectItem(documentCheckList);
            }
            if (logCheckList != null)
            {
                this.ContentList.SetLogSelectItem(logCheckList);

            }

            Log.Output(Log.LogType.Info, "ViewEventOperation", "Refresh", "Refresh終了");
        }

        #region プロパティ情報更新ｲﾍﾞﾝﾄ捕捉
        /// <summary>
        /// コンテキストメニューから表示ツールバー編集メニューがクリックされた時のイベント処理
        /// </summary>
        private void OnToolBarCustomized(object sender, System.EventArgs args)
        {
            if (ToolBarCustomized != null)
            {
                // The event is raised with this object as sender, not the original sender.
                ToolBarCustomized(this, args);
            }
        }


        /// <summary>
        /// オプション変更通知を受け取った場合の処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        protected override void OptionManagerUploaded(object sender, EventArgs e)
        {


        }

        #endregion

        #region メソッド(プロパティー)
        #endregion

        #endregion

    }
}
