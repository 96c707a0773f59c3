/*
 * A WinForms dialog for editing how renamed files are named: the user picks which name elements
 * are enabled, orders them, and chooses a separator, while a label previews the result. The caller
 * constructs it with a worktype (used only for option labels), then assigns FileNameFormat, which
 * sorts the entries, renumbers their order from 1, fills the check-box list, and makes a separate
 * worker copy. Checking items and moving them up or down change both the list view and the worker
 * copy. OK copies the worker back into the list that the FileNameFormat getter returns, while
 * Cancel leaves it as loaded. List rows and config entries are tied together only by their display
 * text from the label hashtable, so those labels need to be distinct.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// リネームフォーマットの設定ダイアログ
    /// </summary>
    public class FileNameFormatDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// フォーマット表示名
        /// </summary>
        private Hashtable _hstRenameFormat;

        /// <summary>
        ///  Rename Format Config from OptionManager.
        /// </summary>
        private List<OptionManagement.CfgWfRenameFormat> cfgWfRenameFormatList;

        /// <summary>
        /// ダイアログの表示値を保持するためのワーカ
        /// </summary>
        private List<OptionManagement.CfgWfRenameFormat> cfgWfRenameFormatListWorker;

        /// <summary>
        /// Worktypeクラスのインスタンス。
        /// 
        /// 本ダイアログにおいて、特に、Worktypeが表示しているOptionIDに関する
        /// 表示ラベルを取得するために使用する。
        /// </summary>
        private readonly OptionManagement.CfgWfWorktype _clsCfgWfWorktype   ;


        /// <summary>
        /// リネームフォーマットリストのArrayList
        /// </summary>
        public ArrayList FileNameFormat
        {
            get
            {
                // Returns a new ArrayList that holds the same entry objects, so a caller that
                // changes the list itself leaves the dialog's list unaffected.
                ArrayList arraylist = new ArrayList();
                foreach(OptionManagement.CfgWfRenameFormat arrFileNameFormat in this.cfgWfRenameFormatList) {
                    arraylist.Add(arrFileNameFormat);
                }

                return arraylist;
            }
            set
            {
                // Initializing
                this.cfgWfRenameFormatList = new List<OptionManagement.CfgWfRenameFormat>();

                // Copy Configure DataList To Optional List
                foreach(OptionManagement.CfgWfRenameFormat arrFileNameFormat in value) {
                    // Only the references are collected here, so the uiOrder renumbering below is
                    // made on the objects the caller passed in.
                    this.cfgWfRenameFormatList.Add(arrFileNameFormat);
                }

                // Sort by uiOrder
                this.cfgWfRenameFormatList.Sort(
                    delegate (OptionManagement.CfgWfRenameFormat formatElement1, OptionManagement.CfgWfRenameFormat formatElement2) {
                        // Sorts ascending by stored uiOrder; gaps or duplicates in the stored
                        // values are flattened by the renumbering that follows.
                        return formatElement1.uiOrder.CompareTo(formatElement2.uiOrder);
                    });

                // Reassign uiOrder to begin with '1'
                for(int i = 0; i < this.cfgWfRenameFormatList.Count; i++) {
                    // For example, stored orders 3, 7, 10 become 1, 2, 3, which gives
                    // ChangeRenameFormatList a dense range to swap within.
                    this.cfgWfRenameFormatList[i].uiOrder = (uint)(i + 1);
                }

                // Just clear the items.
                this._lstItems.Items.Clear();

                // Create view items
                foreach(OptionManagement.CfgWfRenameFormat arrFileNameFormat in this.cfgWfRenameFormatList) {
                    try {
                        ListViewItem fileNameFormatItem = new ListViewItem();
                        // The uint type code is cast through int to the enum key so the boxed key
                        // matches the ones added in CreateRenameFormatHashtable.
                        fileNameFormatItem.Text = (string)this._hstRenameFormat[(OptionManagement.RenameFormatType)(int)arrFileNameFormat.uiType];
                        if(string.IsNullOrEmpty(fileNameFormatItem.Text)) {
                            // A type with no label is left out of the view but stays in
                            // cfgWfRenameFormatList and in the worker copy, keeping its enable
                            // flag and order.
                            continue;
                        }

                        // Only uiEnable equal to 1 counts as enabled; any other value shows the
                        // row unchecked.
                        fileNameFormatItem.Checked = (arrFileNameFormat.uiEnable == 1u) ? true : false;

                        this._lstItems.Items.Add(fileNameFormatItem);
                    } catch(System.Exception ex) {    // Maybe Unmatch multi_languageID.
                        // A failure on one entry is logged and the loop moves on to the next
                        // entry, so the rest of the list is still shown.
                        Log.OutputAndAssert(Log.LogType.Warn, System.Reflection.MethodInfo.GetCurrentMethod(), string.Empty, ex);
                    }
                }

                // The preview is rebuilt here because the rows were just replaced.
                this._lblPreviewFileName.Text = this.CreatePreviewFileName();

                // The worker copy is made last, from the sorted and renumbered list, so its
                // uiOrder values match the row order on screen.
                cfgWfRenameFormatListWorker = this.CopyRenameFormatArrayList(cfgWfRenameFormatList);
            }
        }

        /// <summary>
        /// リネームフォーマットのセパレータ
        /// </summary>
        public OptionManagement.RenameFormatSeparator FileNameFormatSeparetor
        {
            get
            {
                // The combo index is cast directly to the enum, so this relies on the enum
                // numbering following the item order added in InitializeUserComponent; with no
                // selection the index is -1.
                return (OptionManagement.RenameFormatSeparator)this._cmbSeparator.SelectedIndex;
            }
            set
            {
                // The value must map to an index from 0 to 4, because the combo holds five items;
                // setting it also raises SelectedIndexChanged, which rebuilds the preview.
                this._cmbSeparator.SelectedIndex = (int)value;
            }
        }

        /// <summary>
        /// ファイル名フォーマット標示名
        /// </summary>
        public string FileNameFormatString
        {
            get
            {
                // Returns the current preview text, which is the checked labels joined by the
                // chosen separator, and not a name built from real dates or files.
                return this._lblPreviewFileName.Text;
            }
        }


        /// <summary>
        /// UserComponent初期化
        /// </summary>
        private void InitializeUserComponent()
        {
            // FormName
            this.Text = Glossary.GetString(1932); //ファイル名フォーマット

            // information
            this._lblInformation.Text = Glossary.GetString(1937);
            // preview
            this._lblPreview.Text = Glossary.GetString(1938) + ":";
            // preview filename
            this._lblPreviewFileName.Text = "";
            // Separator
            this._lblSeparator.Text = Glossary.GetString(1939) + ":";

            // MoveDown
            this._btnMoveDown.Text = Glossary.GetString(1935);
            // MoveUp
            this._btnMoveUp.Text = Glossary.GetString(1936);

            // OK
            this._btnOK.Text = Glossary.GetString(3029);
            // Cancel
            this._btnCancel.Text = Glossary.GetString(3030);

            // Must run before the default row below is added, and after the constructor has stored
            // the worktype, because the option labels are read from it.
            this.CreateRenameFormatHashtable();

            // "None"
            this._cmbSeparator.Items.Add(" [" + Glossary.GetString(2061) + "]");
            // "Blank"
            this._cmbSeparator.Items.Add(" [" + Glossary.GetString(1942) + "]");
            // "Hyphen"
            this._cmbSeparator.Items.Add("-[" + Glossary.GetString(1940) + "]");
            // "Period"
            this._cmbSeparator.Items.Add(".[" + Glossary.GetString(1941) + "]");
            // "Underscore"
            this._cmbSeparator.Items.Add("_[" + Glossary.GetString(1943) + "]");

            // Select None
            this._cmbSeparator.SelectedIndex = 0;

            // A placeholder row with the date element, checked; the FileNameFormat setter clears
            // it when real entries are assigned.
            this._lstItems.Items.Add((string)this._hstRenameFormat[OptionManagement.RenameFormatType.YYMMDD]);
            this._lstItems.Items[0].Checked = true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileNameFormatDialog(OptionManagement.CfgWfWorktype cfgWfWorktype)
        {
            // Stored before the initialization calls because CreateRenameFormatHashtable, through
            // GetOptionItemLabel, reads this field.
            this._clsCfgWfWorktype   = cfgWfWorktype   ;

            this.InitializeComponent();

            this.InitializeUserComponent();

            Log.Output(Log.LogType.Info, "FileNameFormatDialog", "FileNameFormatDialog", "コンストラクタがコールされた");
        }

        #region Private Methods

        /// <summary>
        /// _hstRenameFormatの作成
        /// </summary>
        private void CreateRenameFormatHashtable()
        {
            this._hstRenameFormat = new Hashtable();
            this._hstRenameFormat.Clear();

            // The date element's label is also what _lstItems_ItemChecked compares against to keep
            // that row checked.
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.YYMMDD     , Glossary.GetString(1031)) ;
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.HH         , Glossary.GetString(1004)) ;
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.MM         , Glossary.GetString(1990)) ;
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.SS         , Glossary.GetString(1449)) ;
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.UserName   , Glossary.GetString(1108)) ;
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.ActiveOffice, Glossary.GetString(1109)) ;

            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.FileName   , Glossary.GetString(1934))    ;

            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.SequenceNumber, Glossary.GetString(1933)) ;

            // Option labels go through GetOptionItemLabel, so a label configured on the worktype
            // replaces the default resource text; the resource ID passed in picks the option
            // number.
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.Option1, GetOptionItemLabel(1093));      // オプション１
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.Option2, GetOptionItemLabel(1096));        // オプション２
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.Option3, GetOptionItemLabel(1097));        // オプション３
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.Option4, GetOptionItemLabel(1098));        // オプション４
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.Option5, GetOptionItemLabel(1099));        // オプション５
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.Option6, GetOptionItemLabel(1100));        // オプション６
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.Option7, GetOptionItemLabel(1101));        // オプション７
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.Option8, GetOptionItemLabel(1102));        // オプション８
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.Option9, GetOptionItemLabel(1103));        // オプション９
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.Option10, GetOptionItemLabel(1095));     // オプション１０

            // Hashtable.Add throws on a duplicate key, so each enum value may appear only once in
            // this table.
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.Continue, Glossary.GetString(1009));
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.Free1, Glossary.GetString(2426));
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.Free2, Glossary.GetString(2427));
            this._hstRenameFormat.Add(OptionManagement.RenameFormatType.Free3, Glossary.GetString(2428));
        }

        /// <summary>
        /// プレビューファイル名の作成
        /// </summary>
        private string CreatePreviewFileName()
        {
            string strSeparator = string.Empty;

            // Index order matches the combo items: 0 none, 1 blank, 2 hyphen, 3 period, 4
            // underscore.
            switch(this._cmbSeparator.SelectedIndex)
            {
                case 0:
                    strSeparator = string.Empty;
                    break;
                case 1:
                    strSeparator = " ";
                    break;
                case 2:
                    strSeparator = "-";
                    break;
                case 3:
                    strSeparator = ".";
                    break;
                case 4:
                    strSeparator = "_";
                    break;
                default:
                    // Any other index, including -1 when nothing is selected, falls back to an
                    // underscore.
                    strSeparator = "_";
                    break;
            }

            List<string> targetItemStringList = new List<string>();

            // Reads the rows in their on-screen order, so moving a row changes the preview. For
            // example, rows A, B, C with B unchecked and index 2 give "A-C"; with no row checked
            // the result is empty.
            foreach(ListViewItem item in this._lstItems.Items) {
                if (item == null || !item.Checked) {
                    continue;
                }

                targetItemStringList.Add(item.Text);
            }

            return string.Join(strSeparator, targetItemStringList.ToArray());
        }

        /// <summary>
        /// ファイル名フォーマットテーブルの入れ替え
        /// </summary>
        private void ChangeRenameFormatList(string strSource, string strDestination)
        {
            OptionManagement.CfgWfRenameFormat clsRenameFormatSource = null;
            OptionManagement.CfgWfRenameFormat clsRenameFormatDestination = null;

            // Searches the worker copy, not the rows, because uiOrder is kept there; each entry is
            // matched by comparing its label to the text of the two swapped rows.
            foreach(OptionManagement.CfgWfRenameFormat arrCfgWfRenameFormat in this.cfgWfRenameFormatListWorker) {
                try {
                    if((string)this._hstRenameFormat[(OptionManagement.RenameFormatType)(int)arrCfgWfRenameFormat.uiType] == strSource) {
                        clsRenameFormatSource = arrCfgWfRenameFormat;
                        // The continue stops one entry from being taken as both source and
                        // destination.
                        continue;
                    }

                    if ((string)this._hstRenameFormat[(OptionManagement.RenameFormatType)(int)arrCfgWfRenameFormat.uiType] == strDestination) {
                        clsRenameFormatDestination = arrCfgWfRenameFormat;
                    }
                } catch(Exception ex) {
                    Log.OutputAndAssert(Log.LogType.Warn, System.Reflection.MethodInfo.GetCurrentMethod(), string.Empty, ex);
                }
            }

            // If either label has no matching entry, no order value changes.
            if(clsRenameFormatSource != null && clsRenameFormatDestination != null) {
                // Exhange ordering
                uint tempUiOrder = clsRenameFormatSource.uiOrder;
                // Only the two uiOrder values are swapped; the order of the worker list itself
                // stays the same. For example, orders 2 and 3 become 3 and 2.
                clsRenameFormatSource.uiOrder = clsRenameFormatDestination.uiOrder;
                clsRenameFormatDestination.uiOrder = tempUiOrder;
            }
        }

        /// <summary>
        /// ArrayListをコピーする
        /// </summary>
        private List <OptionManagement.CfgWfRenameFormat> CopyRenameFormatArrayList(
                    List <OptionManagement.CfgWfRenameFormat> sourceFormatList
            )
        {
            // Builds new objects and copies only the enable, order, and type fields, so changes to
            // the copy do not reach the source entries.
            List <OptionManagement.CfgWfRenameFormat> copyFormatList = new List <OptionManagement.CfgWfRenameFormat>();
            foreach (OptionManagement.CfgWfRenameFormat format in sourceFormatList) {
                OptionManagement.CfgWfRenameFormat copyFormat = new OptionManagement.CfgWfRenameFormat();
                copyFormat.uiEnable = format.uiEnable;
                copyFormat.uiOrder = format.uiOrder;
                copyFormat.uiType = format.uiType;
                copyFormatList.Add(copyFormat);
            }
            return copyFormatList;
        }

        /// <summary>
        /// OptionIDに関する表示ラベルを取得する
        /// </summary>
        /// <param name="iResourceID">デフォルトのラベルを表す基幹リソースID</param>
        /// <returns>デフォルトラベルまたはWorktypeで設定されたラベル</returns>
        private String  GetOptionItemLabel(
            int                                         iResourceID
        )
        {
            // Zero stands for an unrecognised resource ID and makes the method return the default
            // label.
            uint            uiOptionID  = 0u                              ;

            switch(iResourceID)
            {
            case 1093:
                // For example, resource 1096 maps to option 2, and 1095 maps to option 10, so the
                // option numbers do not follow the resource ID order.
                uiOptionID      = 1u;
                break;

            case 1096:
                uiOptionID      = 2u;
                break;

            case 1097:
                uiOptionID      = 3u;
                break;

            case 1098:
                uiOptionID      = 4u;
                break;

            case 1099:
                uiOptionID      = 5u;
                break;

            case 1100:
                uiOptionID      = 6u;
                break;

            case 1101:
                uiOptionID      = 7u;
                break;

            case 1102:
                uiOptionID      = 8u;
                break;

            case 1103:
                uiOptionID      = 9u;
                break;

            case 1095:
                uiOptionID      = 10;
                break;

            default:
                // Unknown IDs are logged as a warning, and the method still returns a label taken
                // from the resource ID.
                Log.OutputAndAssert(Log.LogType.Warn, System.Reflection.MethodInfo.GetCurrentMethod(), "想定外のパラメータ。デグレが発生している可能性あり。");
                break;
            }


            string defaultLabel = Glossary.GetString(iResourceID) ;

            if( this._clsCfgWfWorktype == null || uiOptionID == 0u )
            {
                // Without a worktype there are no configured labels, so the resource text is used.
                return  defaultLabel ;
            }


            String  strDisplayLabel     = defaultLabel  ;

            foreach( OptionManagement.CfgWfWorktypeLabel targetLabel in _clsCfgWfWorktype.arrOptionItemLabelList )
            {
                // The first worktype label whose number matches the option is used; if none
                // matches, the default label stays.
                if( targetLabel.uiNumber == uiOptionID )
                {
                    strDisplayLabel = targetLabel.strDisplayName    ;
                    break;
                }
            }

            return  strDisplayLabel ;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// リネームフォーマットのチェックに
        /// 変更があったときの処理
        /// </summary>
        private void _lstItems_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try {
                // The date element cannot be turned off: if its row is unchecked, it is checked
                // again straight away.
                if(e.Item.Text == (string)this._hstRenameFormat[OptionManagement.RenameFormatType.YYMMDD]) {
                    e.Item.Checked = true;
                }

                // The preview is rebuilt on every check change, from the rows as they now stand.
                this._lblPreviewFileName.Text = this.CreatePreviewFileName();

                foreach(OptionManagement.CfgWfRenameFormat arrFileNameFormat in this.cfgWfRenameFormatListWorker) {
                    try {
                        if((string)this._hstRenameFormat[(OptionManagement.RenameFormatType)(int)arrFileNameFormat.uiType] == e.Item.Text) {
                            // Only the first worker entry whose label matches the row is updated,
                            // and then the loop ends.
                            arrFileNameFormat.uiEnable = (e.Item.Checked) ? 1u : 0u;
                            break;
                        }
                    } catch(Exception ex) {
                        Log.OutputAndAssert(Log.LogType.Warn, System.Reflection.MethodInfo.GetCurrentMethod(), string.Empty, ex);
                    }
                }
            } catch(Exception ex) {
                // Errors are logged rather than thrown, so a failed update leaves the dialog open.
                Log.OutputAndAssert(Log.LogType.Error, System.Reflection.MethodInfo.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// リネームフォーマットの優先順位上げ
        /// </summary>
        private void _btnMoveUp_Click(object sender, EventArgs e)
        {
            try {
                // The variable first holds the selection count, so nothing happens when no row is
                // selected; MultiSelect is off, so at most one row can be selected.
                int selectedIndex = this._lstItems.SelectedItems.Count;
                if(selectedIndex == 0) {
                    return;
                }

                selectedIndex = this._lstItems.SelectedItems[0].Index;
                if(selectedIndex == 0) {
                    // 先頭は変更できない
                    return;
                }

                this._lstItems.BeginUpdate();

                // Both rows are cloned and written back into each other's positions, which moves
                // their text and checked state together.
                ListViewItem sourceItem = (ListViewItem)this._lstItems.Items[selectedIndex].Clone();
                ListViewItem destinationItem = (ListViewItem)this._lstItems.Items[selectedIndex - 1].Clone();

                this._lstItems.Items[selectedIndex - 1] = sourceItem;
                this._lstItems.Items[selectedIndex] = destinationItem;

                // The selection and focus follow the moved row, so pressing the button again keeps
                // moving the same element.
                this._lstItems.Items[selectedIndex - 1].Selected = true;
                this._lstItems.Items[selectedIndex - 1].Focused = true;

                this._lblPreviewFileName.Text = this.CreatePreviewFileName();

                this._lstItems.EndUpdate();
                this._lstItems.EnsureVisible(selectedIndex - 1);

                // The worker copy is updated after the rows have been swapped, with the same two
                // labels, so its uiOrder values keep matching the on-screen order.
                this.ChangeRenameFormatList(sourceItem.Text, destinationItem.Text);
            } catch(Exception ex) {
                Log.OutputAndAssert(Log.LogType.Error, System.Reflection.MethodInfo.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// リネームフォーマットの優先順位下げ
        /// </summary>
        private void _btnMoveDown_Click(object sender, EventArgs e)
        {
            try {
                int selectedIndex = this._lstItems.SelectedItems.Count;
                if(selectedIndex == 0) {
                    return;
                }

                selectedIndex = this._lstItems.SelectedItems[0].Index;
                // The last row cannot move down, which also covers a list with only one row.
                if(selectedIndex == this._lstItems.Items.Count - 1) {
                    // 最後尾の要素は変更できない
                    return;
                }
                
                this._lstItems.BeginUpdate();

                // Mirrors the move-up handler, with the next row taking the place of the previous
                // one.
                ListViewItem sourceItem = (ListViewItem)this._lstItems.Items[selectedIndex].Clone();
                ListViewItem destinationItem = (ListViewItem)this._lstItems.Items[selectedIndex + 1].Clone();

                this._lstItems.Items[selectedIndex + 1] = sourceItem;
                this._lstItems.Items[selectedIndex] = destinationItem;

                this._lstItems.Items[selectedIndex + 1].Selected = true;
                this._lstItems.Items[selectedIndex + 1].Focused = true;

                this._lstItems.EndUpdate();

                this._lblPreviewFileName.Text = this.CreatePreviewFileName();
                this._lstItems.EnsureVisible(selectedIndex + 1);

                // Swaps the two entries' uiOrder values in the worker copy so they match the new
                // row positions.
                this.ChangeRenameFormatList(sourceItem.Text, destinationItem.Text);
            } catch(Exception ex) {
                Log.OutputAndAssert(Log.LogType.Error, System.Reflection.MethodInfo.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// セパレータの変更
        /// </summary>
        private void _cmbSeparator_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                // Rebuilds the preview whenever the separator changes, including when the
                // FileNameFormatSeparetor setter assigns it.
                this._lblPreviewFileName.Text = this.CreatePreviewFileName();
            } catch(Exception ex) {
                Log.OutputAndAssert(Log.LogType.Error, System.Reflection.MethodInfo.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// 戻り値用にFileNameFormatを更新
        /// </summary>
        private void _btnOK_Click(object sender, EventArgs e)
        {
            try {
                // Commits the edits by replacing the committed list with a fresh copy of the
                // worker; the button's DialogResult then closes the dialog. Cancel has no handler,
                // so the committed list is left as the setter built it.
                this.cfgWfRenameFormatList = this.CopyRenameFormatArrayList(this.cfgWfRenameFormatListWorker);
            } catch(Exception ex) {
                Log.OutputAndAssert(Log.LogType.Error, System.Reflection.MethodInfo.GetCurrentMethod(), string.Empty, ex);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label _lblInformation;
        private System.Windows.Forms.Label _lblPreviewFileName;
        private System.Windows.Forms.Label _lblPreview;
        private System.Windows.Forms.ComboBox _cmbSeparator;
        private System.Windows.Forms.Label _lblSeparator;
        private System.Windows.Forms.Button _btnMoveDown;
        private System.Windows.Forms.Button _btnMoveUp;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        /// <summary>
        /// The list view shows check boxes, allows one selection at a time, and has a single
        /// headerless column.
        /// </summary>
        private System.Windows.Forms.ListView _lstItems;
        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            // Designer components are disposed only on explicit disposal; the base Form then
            // releases its own resources.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this._lblInformation = new System.Windows.Forms.Label();
            this._lstItems = new System.Windows.Forms.ListView();
            this._lblPreviewFileName = new System.Windows.Forms.Label();
            this._lblPreview = new System.Windows.Forms.Label();
            this._cmbSeparator = new System.Windows.Forms.ComboBox();
            this._lblSeparator = new System.Windows.Forms.Label();
            this._btnMoveDown = new System.Windows.Forms.Button();
            this._btnMoveUp = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            ColumnHeader _lstItems_ch0 = new ColumnHeader();
            _lstItems_ch0.Width = 200;
            this.SuspendLayout();
            // 
            // _lblInformation
            // 
            this._lblInformation.Location = new System.Drawing.Point(21, 9);
            this._lblInformation.Name = "_lblInformation";
            this._lblInformation.Size = new System.Drawing.Size(481, 68);
            this._lblInformation.TabIndex = 0;
            this._lblInformation.Text = "label1";
            // 
            // _lstItems
            // 
            this._lstItems.CheckBoxes = true;
                        this._lstItems.Columns.AddRange(new ColumnHeader[] {_lstItems_ch0});
            
            this._lstItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this._lstItems.HideSelection = false;
            this._lstItems.Location = new System.Drawing.Point(24, 80);
            this._lstItems.MultiSelect = false;
            this._lstItems.Name = "_lstItems";
            this._lstItems.Size = new System.Drawing.Size(347, 171);
            this._lstItems.TabIndex = 1;
            this._lstItems.UseCompatibleStateImageBehavior = false;
            this._lstItems.View = System.Windows.Forms.View.Details;
            this._lstItems.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this._lstItems_ItemChecked);
            // 
            // _lblPreviewFileName
            // 
            this._lblPreviewFileName.AutoEllipsis = true;
            this._lblPreviewFileName.Location = new System.Drawing.Point(35, 327);
            this._lblPreviewFileName.Name = "_lblPreviewFileName";
            this._lblPreviewFileName.Size = new System.Drawing.Size(467, 20);
            this._lblPreviewFileName.TabIndex = 7;
            this._lblPreviewFileName.Text = "label5";
            // 
            // _lblPreview
            // 
            this._lblPreview.AutoSize = true;
            this._lblPreview.Location = new System.Drawing.Point(21, 305);
            this._lblPreview.Name = "_lblPreview";
            this._lblPreview.Size = new System.Drawing.Size(41, 15);
            this._lblPreview.TabIndex = 6;
            this._lblPreview.Text = "label4";
            // 
            // _cmbSeparator
            // 
            this._cmbSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbSeparator.FormattingEnabled = true;
            this._cmbSeparator.Location = new System.Drawing.Point(154, 262);
            this._cmbSeparator.Name = "_cmbSeparator";
            this._cmbSeparator.Size = new System.Drawing.Size(217, 23);
            this._cmbSeparator.TabIndex = 5;
            this._cmbSeparator.SelectedIndexChanged += new System.EventHandler(this._cmbSeparator_SelectedIndexChanged);
            // 
            // _lblSeparator
            // 
            this._lblSeparator.AutoEllipsis = true;
            this._lblSeparator.Location = new System.Drawing.Point(21, 265);
            this._lblSeparator.Name = "_lblSeparator";
            this._lblSeparator.Size = new System.Drawing.Size(87, 20);
            this._lblSeparator.TabIndex = 4;
            this._lblSeparator.Text = "label3";
            // 
            // _btnMoveDown
            // 
            this._btnMoveDown.Location = new System.Drawing.Point(377, 109);
            this._btnMoveDown.Name = "_btnMoveDown";
            this._btnMoveDown.Size = new System.Drawing.Size(125, 23);
            this._btnMoveDown.TabIndex = 3;
            this._btnMoveDown.Text = "button2";
            this._btnMoveDown.UseVisualStyleBackColor = true;
            this._btnMoveDown.Click += new System.EventHandler(this._btnMoveDown_Click);
            // 
            // _btnMoveUp
            // 
            this._btnMoveUp.Location = new System.Drawing.Point(377, 80);
            this._btnMoveUp.Name = "_btnMoveUp";
            this._btnMoveUp.Size = new System.Drawing.Size(125, 23);
            this._btnMoveUp.TabIndex = 2;
            this._btnMoveUp.Text = "button1";
            this._btnMoveUp.UseVisualStyleBackColor = true;
            this._btnMoveUp.Click += new System.EventHandler(this._btnMoveUp_Click);
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(268, 357);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(114, 23);
            this._btnOK.TabIndex = 8;
            this._btnOK.Text = "button1";
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(388, 357);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(114, 23);
            this._btnCancel.TabIndex = 9;
            this._btnCancel.Text = "button1";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // FileNameFormatDialog
            // 
            this.AcceptButton = this._btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(514, 392);
            this.Controls.Add(this._lstItems);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._lblPreviewFileName);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._lblPreview);
            this.Controls.Add(this._cmbSeparator);
            this.Controls.Add(this._lblInformation);
            this.Controls.Add(this._lblSeparator);
            this.Controls.Add(this._btnMoveDown);
            this.Controls.Add(this._btnMoveUp);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileNameFormatDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FileNameFormatDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
