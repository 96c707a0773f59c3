/*
 * Edits one worktype in a modal form. The constructor builds the controls, fills their captions
 * and then loads the current worktype; setting CfgWfWorktypeID reloads them. Option items always
 * appear as exactly ten grid rows. They are mapped to and from the numeric settings values through
 * the Xml constants and the order of the combo column's items. OK first checks the ID against
 * WorkTypeIDs and only then builds a fresh CfgWfWorktypeID from the controls, so Cancel leaves the
 * object that was passed in untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using OptionManagement;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// ワークタイプの編集ダイアログ：ワークタイプ ID・説明・バーコードの使用と、そのオプション項目（ラベル、既定値、
	/// 入力の有無、初期表示）を編集します。編集するワークタイプは CfgWfWorktypeID で渡し、OK で閉じたときの
	/// 内容を同じプロパティで受け取ります。WorkTypeIDs には、ほかのワークタイプの ID（重複の確認に使う）を入れます。
	/// </summary>
	public class WorktypeProperty : Form
	{
		#region 定数
		/// <summary>オプション項目の数（レコーダーのワークタイプが持てる数）</summary>
		private const int OptionItemMaxCount = 10;

		// 設定ファイルの値（DeviceInformationManager・UpdateDeviceInformation が読む値）：バーコード 1 = 使わない、
		// 2 = 使う；項目の入力 0 = なし、1 = あり；初期表示 1 = 既定値、2 = 前回の入力、3 = 空欄
		private const uint XmlBarcodeOff = 1;
		private const uint XmlBarcodeOn = 2;
		private const uint XmlInputOff = 0;
		private const uint XmlInputOn = 1;
		private const uint XmlInitDisplayOnTop = 1;
		private const uint XmlInitDisplayPreviousEntered = 2;
		private const uint XmlInitDisplayBlank = 3;

		/// <summary>
		/// Grid column indices, in the order InitializeComponent adds the columns. Changing that
		/// order means changing these values too.
		/// </summary>
		private const int ColumnLabel = 0;
		private const int ColumnDefault = 1;
		private const int ColumnInput = 2;
		private const int ColumnInitDisplay = 3;
		#endregion

		#region フィールド
		/// <summary>
		/// When true, WriteWorktype forces uiTransferToDevice to 1; otherwise the edited worktype's
		/// own value is kept.
		/// </summary>
		private readonly bool isDevice;
		private readonly bool isNotSupportBarcode;
		/// <summary>
		/// Filled by the caller through WorkTypeIDs and read only by btnOK_Click.
		/// </summary>
		private readonly List<string> workTypeIDs = new List<string>();
		/// <summary>
		/// Replaced by a new object in WriteWorktype, so after OK the caller receives a different
		/// instance from the one it set.
		/// </summary>
		private CfgWfWorktypeID cfgWfWorktypeID = new CfgWfWorktypeID();
		/// <summary>
		/// True while code, not the user, changes txtID.Text. This keeps txtID_TextChanged from
		/// filtering a loaded ID and from re-entering itself.
		/// </summary>
		private bool textChanging;

		private Label lblID;
		private TextBox txtID;
		private Label lblDescription;
		private TextBox txtDescription;
		private CheckBox chkBarcode;
		private Label lblOptionItems;
		private DataGridView dgvOptionItems;
		private Button btnOK;
		private Button btnCancel;
		#endregion

		/// <summary>
		/// </summary>
		/// <param name="isDevice">レコーダーに転送するワークタイプか（転送の指定を有効にして返す）</param>
		/// <param name="isNotSupportBarcode">レコーダーがバーコードを扱わない（バーコードの指定を隠す）</param>
		public WorktypeProperty(bool isDevice, bool isNotSupportBarcode)
		{
			this.isDevice = isDevice;
			this.isNotSupportBarcode = isNotSupportBarcode;
			// The order matters. SetControls needs the controls to exist, and LoadWorktype picks
			// combo items by index, so those items must already have been added by SetControls.
			InitializeComponent();
			SetControls();
			LoadWorktype();
		}

		#region プロパティ
		/// <summary>
		/// ほかのワークタイプの ID（この ID と同じ名前は登録できない。大文字小文字を区別しない）
		/// </summary>
		public List<string> WorkTypeIDs
		{
			get { return workTypeIDs; }
		}

		/// <summary>
		/// 編集するワークタイプ。設定するとダイアログに表示し、OK で閉じた後は編集した内容を返す
		/// </summary>
		public CfgWfWorktypeID CfgWfWorktypeID
		{
			get { return cfgWfWorktypeID; }
			set
			{
				// A null value becomes an empty worktype, which shows an empty ID and ten blank
				// option rows.
				cfgWfWorktypeID = value ?? new CfgWfWorktypeID();
				LoadWorktype();
			}
		}
		#endregion

		#region 画面
		private void InitializeComponent()
		{
			this.lblID = new Label();
			this.txtID = new TextBox();
			this.lblDescription = new Label();
			this.txtDescription = new TextBox();
			this.chkBarcode = new CheckBox();
			this.lblOptionItems = new Label();
			this.dgvOptionItems = new DataGridView();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvOptionItems)).BeginInit();
			this.SuspendLayout();

			this.lblID.AutoSize = true;
			this.lblID.Location = new Point(12, 15);
			this.lblID.Name = "lblID";

			this.txtID.Location = new Point(130, 12);
			this.txtID.Name = "txtID";
			this.txtID.Size = new Size(200, 23);
			this.txtID.TabIndex = 0;
			this.txtID.TextChanged += new EventHandler(this.txtID_TextChanged);

			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new Point(12, 44);
			this.lblDescription.Name = "lblDescription";

			this.txtDescription.Location = new Point(130, 41);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new Size(380, 23);
			this.txtDescription.TabIndex = 1;

			this.chkBarcode.AutoSize = true;
			this.chkBarcode.Location = new Point(130, 70);
			this.chkBarcode.Name = "chkBarcode";
			this.chkBarcode.TabIndex = 2;

			this.lblOptionItems.AutoSize = true;
			this.lblOptionItems.Location = new Point(12, 98);
			this.lblOptionItems.Name = "lblOptionItems";

			this.dgvOptionItems.AllowUserToAddRows = false;
			this.dgvOptionItems.AllowUserToDeleteRows = false;
			this.dgvOptionItems.AllowUserToResizeRows = false;
			this.dgvOptionItems.RowHeadersVisible = false;
			this.dgvOptionItems.Location = new Point(12, 118);
			this.dgvOptionItems.Name = "dgvOptionItems";
			this.dgvOptionItems.Size = new Size(498, 262);
			this.dgvOptionItems.TabIndex = 3;
			this.dgvOptionItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colLabel", Width = 150, MaxInputLength = 16 });
			this.dgvOptionItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colDefault", Width = 150, MaxInputLength = 20 });
			this.dgvOptionItems.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "colInput", Width = 60 });
			this.dgvOptionItems.Columns.Add(new DataGridViewComboBoxColumn() { Name = "colInitDisplay", Width = 135 });

			this.btnOK.Location = new Point(354, 392);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 25);
			this.btnOK.TabIndex = 4;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);

			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(435, 392);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 25);
			this.btnCancel.TabIndex = 5;

			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(522, 429);
			this.Controls.Add(this.lblID);
			this.Controls.Add(this.txtID);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.chkBarcode);
			this.Controls.Add(this.lblOptionItems);
			this.Controls.Add(this.dgvOptionItems);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.Name = "WorktypeProperty";
			((System.ComponentModel.ISupportInitialize)(this.dgvOptionItems)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The three init-display items are added in the order that LoadWorktype and WriteWorktype
		/// use as indices: 0 is the default value, 1 is the previous entry and 2 is blank.
		/// </summary>
		private void SetControls()
		{
			this.Text = Glossary.GetString((int)Glossary.ID.WORKTYPE_PROPERTY_TITLE);
			this.lblID.Text = Glossary.GetString((int)Glossary.ID.WORKTYPE_PROPERTY_ID);
			this.lblDescription.Text = Glossary.GetString((int)Glossary.ID.WORKTYPE_PROPERTY_DESCRIPTION);
			this.chkBarcode.Text = Glossary.GetString((int)Glossary.ID.WORKTYPE_PROPERTY_BARCODE);
			this.lblOptionItems.Text = Glossary.GetString((int)Glossary.ID.WORKTYPE_PROPERTY_OPTION_ITEMS);
			this.dgvOptionItems.Columns[ColumnLabel].HeaderText = Glossary.GetString((int)Glossary.ID.WORKTYPE_PROPERTY_LABEL);
			this.dgvOptionItems.Columns[ColumnDefault].HeaderText = Glossary.GetString((int)Glossary.ID.WORKTYPE_PROPERTY_DEFAULT);
			this.dgvOptionItems.Columns[ColumnInput].HeaderText = Glossary.GetString((int)Glossary.ID.WORKTYPE_PROPERTY_INPUT);
			this.dgvOptionItems.Columns[ColumnInitDisplay].HeaderText = Glossary.GetString((int)Glossary.ID.WORKTYPE_PROPERTY_INIT_DISPLAY);
			DataGridViewComboBoxColumn column = (DataGridViewComboBoxColumn)this.dgvOptionItems.Columns[ColumnInitDisplay];
			column.Items.Clear();
			column.Items.Add(Glossary.GetString((int)Glossary.ID.WORKTYPE_PROPERTY_DISPLAY_DEFAULT));
			column.Items.Add(Glossary.GetString((int)Glossary.ID.WORKTYPE_PROPERTY_DISPLAY_PREVIOUS));
			column.Items.Add(Glossary.GetString((int)Glossary.ID.WORKTYPE_PROPERTY_DISPLAY_BLANK));
			this.btnOK.Text = Glossary.GetString(Glossary.OK);
			this.btnCancel.Text = Glossary.GetString(1002);
			// Hiding the check box is paired with LoadWorktype forcing it unchecked. For recorders
			// without barcode support, OK therefore always writes XmlBarcodeOff.
			this.chkBarcode.Visible = !isNotSupportBarcode;
		}
		#endregion

		#region 読み込み・書き戻し
		/// <summary>
		/// ワークタイプをコントロールに表示する。オプション項目は持っている項目の後に空の行を足して 10 行にする
		/// </summary>
		private void LoadWorktype()
		{
			// Does nothing while the controls do not exist yet.
			if (txtID == null)
			{
				return;
			}
			// The stored ID is shown as is, with no filtering by txtID_TextChanged.
			textChanging = true;
			txtID.Text = cfgWfWorktypeID.strId ?? string.Empty;
			textChanging = false;
			txtDescription.Text = cfgWfWorktypeID.strDescription ?? string.Empty;
			// For example, uiBarcode 2 with barcode support shows as checked. Any other value, or
			// a recorder without support, shows as unchecked.
			chkBarcode.Checked = !isNotSupportBarcode && cfgWfWorktypeID.uiBarcode == XmlBarcodeOn;

			DataGridViewComboBoxColumn column = (DataGridViewComboBoxColumn)dgvOptionItems.Columns[ColumnInitDisplay];
			dgvOptionItems.Rows.Clear();
			ArrayList items = cfgWfWorktypeID.arrOptionItemList ?? new ArrayList();
			// Only the first ten stored items are shown. Because WriteWorktype rebuilds the list
			// from the grid, items past the tenth are not in the result after OK.
			for (int i = 0; i < OptionItemMaxCount; i++)
			{
				// A missing slot, or an entry that is not a CfgWfOptionItem, becomes an empty row
				// with input off and the default display.
				CfgWfOptionItem item = (i < items.Count) ? items[i] as CfgWfOptionItem : null;
				int displayIndex = 0;
				// uiInitDisplay 2 maps to combo index 1 and 3 maps to index 2. The value 1, or any
				// unknown value, falls back to index 0.
				if (item != null && item.uiInitDisplay == XmlInitDisplayPreviousEntered)
				{
					displayIndex = 1;
				}
				else if (item != null && item.uiInitDisplay == XmlInitDisplayBlank)
				{
					displayIndex = 2;
				}
				dgvOptionItems.Rows.Add(
					item != null ? (item.strLabel ?? string.Empty) : string.Empty,
					item != null ? (item.strDefault ?? string.Empty) : string.Empty,
					item != null && item.uiEnable == XmlInputOn,
					column.Items[displayIndex]);
			}
		}

		/// <summary>
		/// コントロールの内容をワークタイプに書き戻す。ラベルのない行は項目にしない（空の行は詰める）。
		/// 既に持っていた項目のバーコードの読み取り位置（ScanStart/ScanEnd）と前回の入力は引き継ぐ
		/// </summary>
		private void WriteWorktype()
		{
			// Commits a cell that is still being edited, so its typed value is included.
			dgvOptionItems.EndEdit();
			ArrayList oldItems = cfgWfWorktypeID.arrOptionItemList ?? new ArrayList();
			CfgWfWorktypeID result = new CfgWfWorktypeID();
			result.strId = txtID.Text.Trim();
			result.strDescription = txtDescription.Text;
			result.uiBarcode = chkBarcode.Checked ? XmlBarcodeOn : XmlBarcodeOff;
			// A non-device worktype keeps whatever transfer value it already had.
			result.uiTransferToDevice = isDevice ? 1u : cfgWfWorktypeID.uiTransferToDevice;

			DataGridViewComboBoxColumn column = (DataGridViewComboBoxColumn)dgvOptionItems.Columns[ColumnInitDisplay];
			ArrayList items = new ArrayList();
			for (int i = 0; i < dgvOptionItems.Rows.Count; i++)
			{
				DataGridViewRow row = dgvOptionItems.Rows[i];
				string label = Convert.ToString(row.Cells[ColumnLabel].Value);
				// Rows with no label are skipped and later items move up. For example, if row 0 is
				// blank and row 1 is labelled, the result holds one item at index 0.
				if (string.IsNullOrEmpty(label))
				{
					continue;
				}
				// Old values are matched by grid row index, not by result index. In the example
				// above, the single result item inherits scan positions and last input from old
				// item 1.
				CfgWfOptionItem oldItem = (i < oldItems.Count) ? oldItems[i] as CfgWfOptionItem : null;
				CfgWfOptionItem item = new CfgWfOptionItem();
				item.strLabel = label;
				item.strDefault = Convert.ToString(row.Cells[ColumnDefault].Value);
				// Any cell value that is not a true bool counts as input off.
				item.uiEnable = (row.Cells[ColumnInput].Value is bool && (bool)row.Cells[ColumnInput].Value) ? XmlInputOn : XmlInputOff;
				// A value not found among the combo items gives -1, which is written as
				// XmlInitDisplayOnTop.
				int displayIndex = column.Items.IndexOf(row.Cells[ColumnInitDisplay].Value);
				item.uiInitDisplay = displayIndex == 1 ? XmlInitDisplayPreviousEntered
					: displayIndex == 2 ? XmlInitDisplayBlank : XmlInitDisplayOnTop;
				if (oldItem != null)
				{
					item.uiScanStart = oldItem.uiScanStart;
					item.uiScanEnd = oldItem.uiScanEnd;
					item.strValueInputLastTime = oldItem.strValueInputLastTime;
				}
				items.Add(item);
			}
			result.arrOptionItemList = items;
			cfgWfWorktypeID = result;
		}
		#endregion

		#region イベント
		/// <summary>
		/// ワークタイプ ID に使えない文字（全角文字、/ \ ? * : | " &lt; &gt; .）を取り除き、大文字にし、長さを制限する
		/// </summary>
		private void txtID_TextChanged(object sender, EventArgs e)
		{
			if (textChanging)
			{
				return;
			}
			// The check works on the whole text and the caret position and returns the corrected
			// text and caret.
			StringCheck.CheckStringResult result = StringCheck.CheckWorktypeIDString(txtID.Text, txtID.SelectionStart);
			// The text is rewritten only when the check changed it, so normal typing keeps the
			// caret where it is.
			if (result.resultCheckStr != txtID.Text)
			{
				textChanging = true;
				txtID.Text = result.resultCheckStr;
				// The returned caret is clamped to the new text. For example, -1 becomes 0, and 12
				// on 8-character text becomes 8.
				txtID.SelectionStart = Math.Min(Math.Max(result.resultSelectStart, 0), txtID.Text.Length);
				textChanging = false;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The check uses the trimmed ID, matching what WriteWorktype stores.
			string id = txtID.Text.Trim();
			if (string.IsNullOrEmpty(id))
			{
				MessageBox.Show(this, Glossary.GetString((int)Glossary.ID.WORKTYPE_PROPERTY_ENTER_ID), this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtID.Focus();
				return;
			}
			// The comparison ignores case, so "ABC" collides with "abc". The caller must leave the
			// edited worktype's own ID out of WorkTypeIDs, or saving it unchanged is refused.
			foreach (string other in workTypeIDs)
			{
				if (string.Equals(other, id, StringComparison.OrdinalIgnoreCase))
				{
					MessageBox.Show(this, string.Format(Glossary.GetString((int)Glossary.ID.WORKTYPE_PROPERTY_ID_EXISTS), id), this.Text,
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtID.Focus();
					return;
				}
			}
			// The dialog writes back only after both checks pass.
			WriteWorktype();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion
	}
}
