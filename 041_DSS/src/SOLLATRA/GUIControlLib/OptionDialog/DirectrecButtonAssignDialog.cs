/*
 * Edits one button assignment: a feature name plus an ordered list of commands, each either a key
 * shortcut or an application path. The `ButtonAssign` setter loads an assignment into the
 * controls, and the getter hands it back. In between, the Add, Remove, Up and Down handlers change
 * the list view and `_objCfgDvButtonAssign.arrCommand` together, so that row N of the list always
 * describes command N. Shortcuts are captured in `txtKeyPreview_KeyDown` and stored as hex text of
 * a Keys value. `ConvertKeyData` turns that value back into the same display text when an
 * assignment is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OptionManagement;
using SOLLATRA.GUIResourceLib;
using System.IO;

namespace SOLLATRA.GUIControlLib.OptionDialog
{
    public partial class DirectrecButtonAssignDialog : DialogForm
    {

        /// <summary>
        /// キー入力ができたかどうか
        /// </summary>
        private bool _blnInputKey;

        /// <summary>
        /// Working copy of the assignment. The constructor replaces it with an empty one and the
        /// setter replaces it again; each edit handler writes into its `arrCommand`.
        /// </summary>
        private CfgDvButtonAssign _objCfgDvButtonAssign;

        public CfgDvButtonAssign ButtonAssign
        {
            // The feature name is read from the text box only here. The commands need no copying,
            // because the edit handlers already keep `arrCommand` current.
            get
            {
                //機能名は直接格納
                _objCfgDvButtonAssign.strFeatureName = txtFeatureName.Text;

                //DRコマンドは、設定変更時に直接格納している

                return _objCfgDvButtonAssign;
            }
            set
            {
                // The incoming commands become the live list that Add, Remove, Up and Down change
                // afterwards.
                _objCfgDvButtonAssign = value;

                txtFeatureName.Text = _objCfgDvButtonAssign.strFeatureName;

                lvwDefinedFunction.Items.Clear ();
                // Rows are added in `arrCommand` order, which sets up the index match that Remove,
                // Up and Down depend on.
                foreach ( CfgDvDRCommand _objCfgDvDRCommand in _objCfgDvButtonAssign.arrCommand )
                {
                    if ( _objCfgDvDRCommand.uiType == 1 )
                    {
                        // Type 1 commands hold a hex Keys value, such as "20041" for Control plus
                        // A. It is parsed back to 0x20041 and shown through `ConvertKeyData`.
                        UInt32 _ui32Code = Convert.ToUInt32(_objCfgDvDRCommand.strCommand, 16);
                        string _strShortcut = ConvertKeyData(_ui32Code);
                        ListViewItem _itmNewItem = lvwDefinedFunction.Items.Add(_strShortcut);
                        _itmNewItem.Tag = _ui32Code;
                    }
                    else
                    {
                        // Any other type holds a file path. Only its file name is shown, while the
                        // full path stays in the command. A Tag of 0 marks a row that is not a
                        // shortcut.
                        string _strFileName = Path.GetFileName(_objCfgDvDRCommand.strCommand);
                        ListViewItem _itmNewItem = lvwDefinedFunction.Items.Add(_strFileName);
                        _itmNewItem.Tag = (UInt32)0;
                    }
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DirectrecButtonAssignDialog ()
        {
            // The controls must exist before the next call sets their texts.
            InitializeComponent ();
            InitializeDirectrecButtonAssingDialog ();
            // Gives Add a list to append to even if `ButtonAssign` is never set.
            _objCfgDvButtonAssign = new CfgDvButtonAssign ();
        }

        /// <summary>
        /// ダイアログの初期化
        /// </summary>
        private void InitializeDirectrecButtonAssingDialog ()
        {
            this.Text = Glossary.GetString ( SOLLATRA.GUIResourceLib.Constants.RESID_DIRECTRECBUTTONASSIGN );
            this.lblFeatureName.Text = Glossary.GetString ( SOLLATRA.GUIResourceLib.Constants.RESID_BUTTONASSIGN_FEATURENAME );

            this.rbtShortcut.Text = Glossary.GetString ( SOLLATRA.GUIResourceLib.Constants.RESID_BUTTONASSIGN_SHORTCUT );
            this.rbtApplication.Text = Glossary.GetString ( SOLLATRA.GUIResourceLib.Constants.RESID_BUTTONASSIGN_APPLICATION );
            // Shortcut mode is checked by default, so the box starts with the localized "none"
            // text.
            this.txtKeyPreview.Text = Glossary.GetString ( SOLLATRA.GUIResourceLib.Constants.RESID_BUTTONASSIGN_NONE );

            this.lblDefinedFunction.Text = Glossary.GetString ( SOLLATRA.GUIResourceLib.Constants.RESID_BUTTONASSIGN_DEFINED_FUNCTION );
            this.btnAdd.Text = Glossary.GetStringReplace ( SOLLATRA.GUIResourceLib.Constants.RESID_ADD_BTN );
            this.btnRemove.Text = Glossary.GetStringReplace ( SOLLATRA.GUIResourceLib.Constants.RESID_DELETE_BTN );
            this.btnUp.Text = Glossary.GetStringReplace ( SOLLATRA.GUIResourceLib.Constants.RESID_UP_BTN );
            this.btnDown.Text = Glossary.GetStringReplace ( SOLLATRA.GUIResourceLib.Constants.RESID_DOWN_BTN );

            this.btnOK.Text = Glossary.GetString ( SOLLATRA.GUIResourceLib.Constants.RESID_OK_BUTTON );
            this.btnCancel.Text = Glossary.GetString ( SOLLATRA.GUIResourceLib.Constants.RESID_CANCEL_BUTTON );

            // With the flag false, Add ignores the placeholder text until a real key has been
            // captured.
            this._blnInputKey = false;
        }

        /// <summary>
        /// int型のキーコードをStringに変換する
        /// </summary>
        /// <param name="code">変換したい数値</param>
        /// <returns>変換後の文字列</returns>
        private string ConvertKeyData(UInt32 code)
        {
            List<string> _aryKey = new List<string>();
            string _strSeparator = " + ";

            // The masks are the WinForms modifier bits: Control 0x20000, Shift 0x10000 and Alt
            // 0x40000. Each bit found adds its label and is subtracted, so only the key code is
            // left. The labels follow the same Control, Shift, Alt order as
            // `txtKeyPreview_KeyDown`, so reloaded rows read the same as newly captured ones.
            if ((code & (uint)0x00020000) == (uint)0x00020000)  // CONTROL
            {
                _aryKey.Add(Glossary.GetString(GUIResourceLib.Constants.RESID_BUTTONASSIGN_PUSHCONTROL));
                code -= (uint)0x00020000;
            }
            if ((code & (uint)0x00010000) == (uint)0x00010000)  // SHIFT
            {
                _aryKey.Add(Glossary.GetString(GUIResourceLib.Constants.RESID_BUTTONASSIGN_PUSHSHIFT));
                code -= (uint)0x00010000;
            }
            if ((code & (uint)0x00040000) == (uint)0x00040000)  // ALT
            {
                _aryKey.Add(Glossary.GetString(Constants.RESID_BUTTONASSIGN_PUSHALT));
                code -= (uint)0x00040000;
            }

            // Wrapping the remaining value in `KeyEventArgs` gives its `KeyCode` name. For 0x41
            // that is "A", so 0x20041 shows as the Control label + " + A".
            KeyEventArgs _objKeyEventArgs = new KeyEventArgs((Keys)(int)code);
            if (_objKeyEventArgs.KeyCode != Keys.None)
            {
                _aryKey.Add((_objKeyEventArgs.KeyCode).ToString());
            }

            string[] aryKeys = _aryKey.ToArray();
            string _strKeyPreview = string.Join(
                _strSeparator,
                aryKeys
                );

            // A code with no modifiers and a key code of None gives an empty string.
            return _strKeyPreview;
        }

        /// <summary>
        /// The designer sets this button's DialogResult to OK, so the dialog closes after this
        /// handler unless DialogResult is reset to None here.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //何も登録していない場合
            if (lvwDefinedFunction.Items.Count == 0)
            {
                // An empty list is allowed only after the user confirms it. Cancel keeps the
                // dialog open.
                DialogResult _result = MessageBox.Show(
                    Glossary.GetString(Constants.RESID_BUTTONASSIGN_FUNCTION_NOTSETTING_MESSAGE),
                    Glossary.GetString(Constants.RESID_CONFIRM),
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question);

                if (_result == DialogResult.Cancel)
                {
                    //OKはクリックしていない扱いにする
                    DialogResult = DialogResult.None;
                    return;
                }
                else
                {
                    //NONEにする文字列が存在していたらクリアする
                    if (!String.IsNullOrEmpty(txtFeatureName.Text))
                    {
                        // Confirming an empty list also clears the feature name, so the getter
                        // returns an assignment with no name and no commands.
                        txtFeatureName.Text = String.Empty;
                    }
                }
            }
            //機能名が入力されていない場合
            else if ( (String.IsNullOrEmpty ( txtFeatureName.Text )) )
            {
                // A non-empty list needs a feature name. The warning is shown and the dialog stays
                // open.
                MessageBox.Show ( Glossary.GetString ( Constants.RESID_BUTTONASSIGN_REGISTRATION_NAME_PROBLEM_MESSAGE ), Glossary.GetString ( Constants.RESID_CONFIRM ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
                //OKはクリックしていない扱いにする
                DialogResult = DialogResult.None;
                return;
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs when the application button is checked and again when it is unchecked. In
        /// application mode the box is read-only, so a path can only come from the file dialog.
        /// </summary>
        private void rbtApplication_CheckedChanged(object sender, EventArgs e)
        {
            bool _blnEnableBoxStatus = rbtApplication.Checked;

            txtKeyPreview.ReadOnly = _blnEnableBoxStatus;
            btnSelectApplication.Visible = _blnEnableBoxStatus;

            //一回消す
            txtKeyPreview.Text = "";

            //ラジオボタンのテキストを表示する
            if (rbtShortcut.Checked)
            {
                // Going back to shortcut mode restores the placeholder and drops any half-captured
                // key, so Add waits for a new key press.
                txtKeyPreview.Text = Glossary.GetString(Constants.RESID_BUTTONASSIGN_NONE);
                _blnInputKey = false;
            }
        }

        /// <summary>
        /// Captures a key combination as both display text and a Keys value in the box's Tag.
        /// Pressing a modifier alone (Alt/Menu, Shift or Control, left, right or generic) changes
        /// nothing, so holding Ctrl before the main key does not register early.
        /// </summary>
        private void txtKeyPreview_KeyDown(object sender, KeyEventArgs e)
        {
            //KeyDown処理は、Shortcutラジオボタン選択時のみ有効
            if (rbtApplication.Checked)
            {
                return;
            }

            // Stops the pressed character from being typed into the box.
            e.SuppressKeyPress = true;
            //どのキーが押されたかを取得する
            if (e.KeyCode != Keys.None
                && (e.KeyCode != Keys.LMenu
                    && e.KeyCode != Keys.RMenu
                    && e.KeyCode != Keys.Menu)
                && (e.KeyCode != Keys.LShiftKey
                    && e.KeyCode != Keys.RShiftKey
                    && e.KeyCode != Keys.ShiftKey)
                && (e.KeyCode != Keys.LControlKey
                    && e.KeyCode != Keys.RControlKey
                    && e.KeyCode != Keys.ControlKey)
                )
            {

                List<string> _aryKey = new List<string>();
                string _strSeparator = " + ";

                //コントロールキーが押されたかどうかを設定
                if (e.Control)
                {
                    _aryKey.Add(Glossary.GetString(Constants.RESID_BUTTONASSIGN_PUSHCONTROL));
                }
                if (e.Shift)
                {
                    _aryKey.Add(Glossary.GetString(Constants.RESID_BUTTONASSIGN_PUSHSHIFT));
                }
                if (e.Alt)
                {
                    _aryKey.Add(Glossary.GetString(Constants.RESID_BUTTONASSIGN_PUSHALT));
                }

                // `KeyData` holds the key code plus modifier bits, which is the same form
                // `ConvertKeyData` decodes.
                Keys _eKeysKeyData = e.KeyData;
                //CTRLキーが入力されていない場合は、入力値に加える(かつ、データにも加える)
                if (!e.Control && !e.Shift && !e.Alt)
                {
                    // A key pressed with no modifier gets Control added to both the stored value
                    // and the label. Pressing F5 alone is kept as Control + F5.
                    _eKeysKeyData = _eKeysKeyData | System.Windows.Forms.Keys.Control;
                    _aryKey.Add(Glossary.GetString(Constants.RESID_BUTTONASSIGN_PUSHCONTROL));
                }

                if (e.KeyCode != Keys.None)
                {
                    _aryKey.Add((e.KeyCode).ToString());
                }

                    
                string[] aryKeys = _aryKey.ToArray();
                string _strKeyPreview = string.Join(
                    _strSeparator,
                    aryKeys
                    );

                txtKeyPreview.Text = _strKeyPreview;
                // Add reads this value and stores it as hex.
                txtKeyPreview.Tag = (UInt32)((int)_eKeysKeyData);

                //入力成功
                _blnInputKey = true;
            }
        }

        /// <summary>
        /// Puts the chosen file's full path in the box. Add later shows only its file name. If the
        /// dialog is cancelled, the box keeps its text.
        /// </summary>
        private void btnSelectApplication_Click(object sender, EventArgs e)
        {

            //ファイル選択用ダイアログ
            System.Windows.Forms.OpenFileDialog _dlgSelectApplication = new OpenFileDialog();
            _dlgSelectApplication.Filter = Glossary.GetString(Constants.RESID_EXE_FILE);
            _dlgSelectApplication.ShowReadOnly = true;

            if (_dlgSelectApplication.ShowDialog() == DialogResult.OK)
            {
                //パス名を直接入れさせる
                txtKeyPreview.Text = _dlgSelectApplication.FileName;
            }

            _dlgSelectApplication.Dispose();
        }

        /// <summary>
        /// Appends one command to the end of both the list view and `arrCommand`, which keeps their
        /// indices matched.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            //何も入力されていない場合は、押しても何もしない
            if (string.IsNullOrEmpty(txtKeyPreview.Text))
            {
                return;
            }

            // Returns focus to the box so the next shortcut can be typed at once.
            txtKeyPreview.Focus();

            CfgDvDRCommand _objCfgDvDRCommand = new CfgDvDRCommand();

            if (rbtShortcut.Checked)
            {
                // In shortcut mode, text alone is not enough. A key must have been captured since
                // the last Add or mode switch; otherwise nothing is added.
                if (_blnInputKey)
                {
                    ListViewItem _itmNewItem = lvwDefinedFunction.Items.Add(txtKeyPreview.Text);

                    _itmNewItem.Tag = txtKeyPreview.Tag;

                    _objCfgDvDRCommand.uiType = 1;
                    // Hex text without a prefix, for example 0x20041 becomes "20041". The setter
                    // parses it back with base 16.
                    _objCfgDvDRCommand.strCommand = Convert.ToString((UInt32)_itmNewItem.Tag, 16);

                    _blnInputKey = false;
                    // The flag is cleared so the same capture cannot be added twice.
                    txtKeyPreview.Text = System.Windows.Forms.Keys.None.ToString();
                }
                else
                {
                    return;
                }
            }
            else
            {
                // In application mode the path is stored whole as a type 2 command, and the box is
                // emptied afterwards.
                if (txtKeyPreview.Text != "")
                {
                    string _strFileName = Path.GetFileName(txtKeyPreview.Text);

                    ListViewItem _itmNewItem = lvwDefinedFunction.Items.Add(_strFileName);

                    _itmNewItem.Tag = (UInt32)0;

                    _objCfgDvDRCommand.uiType = 2;
                    _objCfgDvDRCommand.strCommand = txtKeyPreview.Text;

                    txtKeyPreview.Text = String.Empty;
                }

            }

            // Reached only after one of the branches above has filled the command.
            _objCfgDvButtonAssign.arrCommand.Add(_objCfgDvDRCommand);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            //アイテムが選択されていない時は、何もしない
            if (lvwDefinedFunction.SelectedItems.Count == 0)
            {
                return;
            }

            // The index is read before the row is removed, then used to remove the matching
            // command.
            int _itmSelectedItem = lvwDefinedFunction.SelectedItems[0].Index;

            lvwDefinedFunction.Items.Remove(lvwDefinedFunction.SelectedItems[0]);

            _objCfgDvButtonAssign.arrCommand.RemoveAt(_itmSelectedItem);
        }

        /// <summary>
        /// Enables Remove for any selection. Up is off for the first row and Down for the last:
        /// with three rows, selecting index 2 enables Up and Remove but not Down.
        /// </summary>
        private void lvwDefinedFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvwDefinedFunction.SelectedItems.Count == 0)
            {
                btnRemove.Enabled = false;
                btnUp.Enabled = false;
                btnDown.Enabled = false;

                return;
            }
            ListViewItem _objLviSelectItem = lvwDefinedFunction.SelectedItems[0];

            btnRemove.Enabled = true;
            btnUp.Enabled = _objLviSelectItem.Index == 0 ? false : true;
            btnDown.Enabled = _objLviSelectItem.Index < lvwDefinedFunction.Items.Count - 1 ? true : false;
        }

        /// <summary>
        /// Moves the selected row and its command one place up together. For example, with index 2
        /// selected, the row is reinserted at 1, and the command at 2 is removed and inserted at 1.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {

            //未選択もしくは、選択行がすでに最上行だった場合は何もしない
            if ( (lvwDefinedFunction.SelectedItems.Count == 0)
                || (lvwDefinedFunction.SelectedItems [ 0 ].Index == 0) )
            {
                return;
            }

            int _intPosition = lvwDefinedFunction.SelectedItems [ 0 ].Index - 1;

            ListViewItem _objLviTemp = lvwDefinedFunction.SelectedItems [ 0 ];
            lvwDefinedFunction.Items.Remove ( _objLviTemp );
            lvwDefinedFunction.Items.Insert ( _intPosition, _objLviTemp );

            //リストのポジションを一つ上げる
            CfgDvDRCommand _objCfgDvDRCommand = ( CfgDvDRCommand ) _objCfgDvButtonAssign.arrCommand [ _intPosition + 1 ];
            _objCfgDvButtonAssign.arrCommand.Remove ( _objCfgDvDRCommand );
            _objCfgDvButtonAssign.arrCommand.Insert ( _intPosition, _objCfgDvDRCommand );

            // Selecting the moved row again keeps it highlighted, so repeated clicks keep moving
            // the same entry.
            _objLviTemp.Focused = true;
            _objLviTemp.Selected = true;


        }

        /// <summary>
        /// Moves the selected row and its command one place down. With three entries and index 1
        /// selected, the target is 2. The command at 1 is removed, which leaves two, and is
        /// inserted at 2, the end.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            //未選択もしくは、選択しているアイテムがすでに一番下だった場合は、何もしない
            if ((lvwDefinedFunction.SelectedItems.Count == 0)
                || (lvwDefinedFunction.SelectedItems[0].Index >= lvwDefinedFunction.Items.Count - 1))
            {
                return;
            }

            int _intPosition = lvwDefinedFunction.SelectedItems[0].Index + 1;

            ListViewItem _objLviTemp = lvwDefinedFunction.SelectedItems[0];
            lvwDefinedFunction.Items.Remove(_objLviTemp);
            lvwDefinedFunction.Items.Insert(_intPosition, _objLviTemp);

            //リストのポジションを一つ下げる
            CfgDvDRCommand _objCfgDvDRCommand = (CfgDvDRCommand)_objCfgDvButtonAssign.arrCommand[_intPosition - 1];
            _objCfgDvButtonAssign.arrCommand.Remove(_objCfgDvDRCommand);
            _objCfgDvButtonAssign.arrCommand.Insert(_intPosition, _objCfgDvDRCommand);

            // Keeps the moved entry selected for further moves.
            _objLviTemp.Focused = true;
            _objLviTemp.Selected = true;

        }
    }
}
