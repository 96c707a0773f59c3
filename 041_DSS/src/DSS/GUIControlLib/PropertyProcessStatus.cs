/*
 * Edits a dictation's process and status as a drop-down list in a property grid, with an icon
 * drawn beside the value. EditValue finds the folder and dictation from the property page for the
 * current module type, then checks whether the change-process command is allowed for that
 * dictation. If it is allowed, the list offers the default process/status pairs; if not, it offers
 * only the dictation's current pair. The editor service and the chosen item are kept in fields so
 * the Click and KeyDown handlers can close the drop-down and report a choice. EditValue reads the
 * choice back once DropDownControl returns. The result is re-encoded into the same combo string
 * format it was parsed from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DSS.DictationLib;
using DSS.GUIControlLib.Property;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// プロパティの「処理状態」を編集するためのユーザインターフェースクラス
    /// </summary>
    class PropertyProcessStatus : System.Drawing.Design.UITypeEditor
    {
        // アイコン表示に関する設定
        private const int cICON_WIDTH = 16; // アイコンの幅
        /// <summary>
        /// Also used as the list's item height, so each owner-drawn row is one icon tall.
        /// </summary>
        private const int cICON_HEIGHT = 16; // アイコンの高さ
        private const int cMERGE_ICON_TEXT = 2; // アイコンとテキストの間隔

        /// <summary>
        /// Set only while EditValue shows the drop-down, so the list handlers can call
        /// CloseDropDown; it is reset to null afterwards.
        /// </summary>
        private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = null; // エディタサービス
        /// <summary>
        /// EditValue seeds this with the current value before the drop-down opens, and the handlers
        /// overwrite it only on an actual pick. Escape or closing without a pick therefore returns
        /// the original value.
        /// </summary>
        private object selectItem = null; // ListBoxで選択されたListViewItem


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PropertyProcessStatus()
            : base()
        {
        }

        /// <summary>
        /// プロパティの値の編集を行う
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <param name="provider">プロバイダ</param>
        /// <param name="value">値</param>
        /// <returns>編集後の値</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Overwritten on every path that reaches its use: either by ChangeStatusCheck or set
            // to false when there is no folder.
            bool bChangeStatus = true;
            FolderLib.FolderReference folder = null;
            DictationLib.DictationReference dict = null;

            // Typist Management and the other module use different property page classes, but both
            // expose Folder and Dictation.
            if (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.TypistManagement)
            {
                DictationPropertyPageForTM propTM = context.Instance as DictationPropertyPageForTM;
                if (propTM == null)
                {
                    // 意図しないインスタンスを使用している場合はなにもしない
                    return value;
                }
                folder = propTM.Folder;
                dict = propTM.Dictation;
            }
            else
            {
                DictationPropertyPageForDM propDM = context.Instance as DictationPropertyPageForDM;
                if (propDM == null)
                {
                    // 意図しないインスタンスを使用している場合はなにもしない
                    return value;
                }
                folder = propDM.Folder;
                dict = propDM.Dictation;
            }

            //単純にReferenceを渡して、Referenceの中身が変わっていると全員同じ値になるため
            if (folder != null)
            {
                // True only when the dictation is present and the change-process command check
                // passes for it in this folder.
                bChangeStatus = this.ChangeStatusCheck(folder, dict);
            }
            else
            {
                // With no folder the full list is never offered.
                bChangeStatus = false;
            }

            // プロセス・状態値の取得
            Log.Output(Log.LogType.Info, "PropertyProcessStatus", "EditValue", "イベント発生");
            // Only string values are parsed, so any other value type is returned untouched and no
            // drop-down is shown.
            if (value.GetType() != typeof(string))
            {
                return value;
            }

            object outvalue = value;
            // Without an editor service the original value is returned unchanged.
            edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc != null)
            {
                // Both start as -1, an out-of-range enum value, before the parse call fills them
                // from the string.
                DictationProcess process = (DictationProcess)(-1);
                DictationStatus status = (DictationStatus)(-1);
                GeneralDataGridView.GetProcessStatusEnumValue((string)value, ref process, ref status);

                List<ProcessStatus> procss = null;
                if (bChangeStatus)
                {
                    // Change allowed: offer the default set of process/status pairs.
                    procss = CommonMethods.GetDefaultProcessStatus();
                }
                else if (dict != null)
                {
                    // Single-entry list built from the dictation itself, so choosing from it can
                    // only reselect the current stage and status. When dict is null no list is
                    // built and the current value is kept.
                    ProcessStatus item = new ProcessStatus();
                    item.Process = (DictationProcess)dict.DictationProcess;
                    item.Status = (DictationStatus)dict.DictationStatus;

                    procss = new List<ProcessStatus>();
                    procss.Add((item));
                }

                // リストボックスの生成
                ListBox lbStatus = new ListBox();
                // Owner drawing lets list_DrawItem paint the process icon and status text on each
                // row.
                lbStatus.DrawMode = DrawMode.OwnerDrawFixed;
                lbStatus.BorderStyle = BorderStyle.None;
                lbStatus.SelectionMode = SelectionMode.One;
                lbStatus.ItemHeight = PropertyProcessStatus.cICON_HEIGHT;
                ProcessStatus selectedProc = new ProcessStatus();
                selectedProc.Process = process;
                selectedProc.Status = status;

                if (procss != null)
                {
                    lbStatus.Items.AddRange(procss.ToArray());
                    // PreferredHeight sizes the box to show every item without scrolling.
                    lbStatus.Height = lbStatus.PreferredHeight;
                }
                else
                {
                    // With no items, a small empty box is shown so the drop-down still opens.
                    lbStatus.Height = 10;
                }

                // イベントハンドラの登録
                lbStatus.DrawItem += new DrawItemEventHandler(this.list_DrawItem);
                lbStatus.Click += new EventHandler(this.list_Click);
                lbStatus.KeyDown += new KeyEventHandler(this.list_KeyDown);

                // Must be set before DropDownControl, because the handlers only replace it when an
                // item is selected.
                selectItem = selectedProc;

                // プロパティブラウザ上にリストボックスを生成する
                edSvc.DropDownControl(lbStatus);

                // 選択された要素を返す
                selectedProc = (ProcessStatus)selectItem;
                // Converts the pair back to the combo string, so an unchanged selection yields the
                // same string format that was parsed.
                outvalue = GeneralDataGridView.GetProcessStatusStringForCombo(selectedProc.Process, selectedProc.Status);
            }
            // Cleared so the handlers cannot reach a stale service after the drop-down has closed.
            edSvc = null;

            return outvalue;
        }

        /// <summary>
        /// 処理状態の操作制限
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="dict"></param>
        /// <returns>bool</returns>
        private bool ChangeStatusCheck(FolderLib.FolderReference folder, DictationLib.DictationReference dict)
        {
            // プロパティページが開かれているなら
            if (dict == null || folder == null)
            {
                // Without both a folder and a dictation, the status cannot be changed.
                return false;
            }

            //コマンドチェック　チェックオンの場合は処理を進める
            List<DictationReference> selDictationList = new List<DictationReference>();
            selDictationList.Add(dict);

            // The command check takes a list, so the single dictation is wrapped in one.
            if (!CommonMethods.GetFOCommandCheck(selDictationList, folder, MainCommand.ChangeProcess))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// プロパティの値のグラフィック描画を行う
        /// </summary>
        /// <param name="e">値のペイントに必要なパラメータが含まれるイベントデータ</param>
        public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
        {
            // プロパティから値を取得
            DictationProcess process = (DictationProcess)(-1);
            DictationStatus status = (DictationStatus)(-1);
            // The grid value is the same combo string that EditValue parses.
            GeneralDataGridView.GetProcessStatusEnumValue((string)e.Value, ref process, ref status);

            Image image = DSSDataGridView.GetProcessImage(process);

            Font propertyFont = PropertyPane.PropertyGridFont;
            if (propertyFont == null)
            {
                // フォントが未設定の場合デフォルトフォントを設定
                propertyFont = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            }

            // Only the process icon is painted in the grid cell; the text is passed as null and
            // left to the grid.
            CommonMethods.DrawImageText(e.Graphics,
                image, null,
                propertyFont, PropertyPane.PropertyGridForeColor,
                e.Bounds, false);
        }

        /// <summary>
        /// コンボレベルで値の編集を指示する
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <returns>編集のスタイル</returns>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// プロパティの値を表現するペイントを指定する
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <returns>trueを返す</returns>
        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// ユーザインターフェースによる要素の描画を行う
        /// </summary>
        /// <param name="sender">イベントを送信したオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        public void list_DrawItem(object sender, DrawItemEventArgs e)
        {
            ListBox lb = (ListBox)sender;
            // With no grid font the row is left completely undrawn, not even its background.
            Font propertyFont = PropertyPane.PropertyGridFont;
            if (propertyFont == null)
            {
                // フォントが未設定の場合は終了する
                return;
            }
            Color foreColor = PropertyPane.PropertyGridForeColor;
            // Selected rows use the system's highlight text colour so the text stays readable on
            // the selection background.
            if ((e.State & DrawItemState.Selected) > 0)
            {
                foreColor = e.ForeColor;
            }

            // コンボボックスの要素部分のみ
            if (e.Index >= 0)
            {
                // Each row holds a ProcessStatus, so the icon comes from its process and the text
                // from its status.
                ProcessStatus item = (ProcessStatus)lb.Items[e.Index];
                Image image = DSSDataGridView.GetProcessImage((int)item.Process);
                string statusStr = DSSDataGridView.GetStatusString((int)item.Status);

                e.DrawBackground();
                CommonMethods.DrawImageText(e.Graphics,
                    image, statusStr,
                    propertyFont, foreColor,
                    e.Bounds, false);
            }
            else
            {
                // Negative index (empty list area): only the background is painted.
                e.DrawBackground();
            }
        }

        /// <summary>
        /// KeyDownイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを送信したオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void list_KeyDown(object sender, KeyEventArgs e)
        {
            // Return or Space confirms the highlighted row; Escape closes without changing
            // selectItem, so the original value is kept.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
            {
                // プロパティブラウザのリストボックスを閉じる
                edSvc.CloseDropDown();

                ListBox lb = (ListBox)sender;
                // No row highlighted leaves the seeded current value in place.
                if (lb.SelectedIndex >= 0)
                {
                    selectItem = lb.SelectedItem;
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // プロパティブラウザのリストボックスを閉じる
                edSvc.CloseDropDown();
            }
        }

        /// <summary>
        /// Clickイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを送信したオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void list_Click(object sender, EventArgs e)
        {
            // プロパティブラウザのリストボックスを閉じる
            edSvc.CloseDropDown();

            ListBox lb = (ListBox)sender;
            // A click on empty space selects nothing and keeps the current value.
            if (lb.SelectedIndex >= 0)
            {
                selectItem = lb.SelectedItem;
            }
        }
    }
}
