/*
 * Edits one template association: a template file picked through a file dialog, plus an author ID
 * and a worktype ID that are filtered as they are typed. The caller fills TemplateList,
 * TemplateListSelectIndex and the association properties before showing the dialog, and reads the
 * properties back after it returns OK. Text set through the properties goes through SetText, which
 * raises textChanging so the TextChanged filters skip it. Text the user types goes through the
 * StringCheck filters and then Apply. OK closes the dialog only when a file is chosen and, unless
 * IsDefaultTemplate is set, no other list entry has the same author and worktype pair.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using OptionManagement;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// テンプレートの関連付けの編集ダイアログ（ワークフローの文字起こしページ）：テンプレートファイルと、それを使う
	/// 作成者 ID・ワークタイプ ID（空欄はすべて）。既定のテンプレート（IsDefaultTemplate）はファイルだけを編集します。
	/// TemplateList にはページの関連付けの一覧を、TemplateListSelectIndex には編集する項目の位置（新規は -1）を
	/// 入れ、同じ作成者 ID とワークタイプ ID の組み合わせが一覧のほかの項目にあると OK で閉じません。
	/// </summary>
	public class TemplateAccociationDialog : Form
	{
		#region フィールド
		/// <summary>
		/// Never null, because the setter swaps a null for an empty list, so the duplicate check in
		/// btnOK_Click can always walk it.
		/// </summary>
		private ArrayList templateList = new ArrayList();
		/// <summary>
		/// -1 matches no list index, so a new association is compared against every entry in the
		/// list.
		/// </summary>
		private int templateListSelectIndex = -1;
		private bool isDefaultTemplate;
		/// <summary>
		/// True while the dialog itself writes to a text box, so the TextChanged handlers don't
		/// filter their own output again and recurse.
		/// </summary>
		private bool textChanging;

		private Label lblFile;
		private TextBox txtFile;
		private Button btnBrowse;
		private Label lblAuthor;
		private TextBox txtAuthor;
		private Label lblWorkType;
		private TextBox txtWorkType;
		private Label lblAny;
		private Button btnOK;
		private Button btnCancel;
		#endregion

		public TemplateAccociationDialog()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it writes the glossary texts into the
			// controls created there.
			SetControls();
		}

		#region プロパティ
		/// <summary>ページのテンプレートの関連付けの一覧（CfgWfTemplate）</summary>
		public ArrayList TemplateList
		{
			get { return templateList; }
			set { templateList = value ?? new ArrayList(); }
		}

		/// <summary>一覧の中で編集する項目の位置。新しい関連付けは -1</summary>
		public int TemplateListSelectIndex
		{
			get { return templateListSelectIndex; }
			set { templateListSelectIndex = value; }
		}

		/// <summary>テンプレートファイルのパス</summary>
		public string TemplateAssociationName
		{
			// Returned untrimmed; the box is read-only, so it holds only what the setter or the
			// browse dialog wrote.
			get { return txtFile.Text; }
			set { txtFile.Text = value ?? string.Empty; }
		}

		/// <summary>作成者 ID（空はすべての作成者）</summary>
		public string TemplateAssociationAuthor
		{
			// Trimmed, so an ID made only of spaces reads as empty, which means every author.
			get { return txtAuthor.Text.Trim(); }
			set { SetText(txtAuthor, value); }
		}

		/// <summary>ワークタイプ ID（空はすべてのワークタイプ）</summary>
		public string TemplateAssociationWorkType
		{
			get { return txtWorkType.Text.Trim(); }
			set { SetText(txtWorkType, value); }
		}

		/// <summary>既定のテンプレート（作成者・ワークタイプを持たない）を編集するか</summary>
		public bool IsDefaultTemplate
		{
			get { return isDefaultTemplate; }
			set
			{
				isDefaultTemplate = value;
				// The default template has no author or worktype, so both boxes and the hint are
				// turned off; any text already in the boxes is left as it is.
				txtAuthor.Enabled = !value;
				txtWorkType.Enabled = !value;
				lblAny.Visible = !value;
			}
		}
		#endregion

		#region 画面
		private void InitializeComponent()
		{
			this.lblFile = new Label();
			this.txtFile = new TextBox();
			this.btnBrowse = new Button();
			this.lblAuthor = new Label();
			this.txtAuthor = new TextBox();
			this.lblWorkType = new Label();
			this.txtWorkType = new TextBox();
			this.lblAny = new Label();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();

			this.lblFile.AutoSize = true;
			this.lblFile.Location = new Point(12, 15);
			this.lblFile.Name = "lblFile";

			this.txtFile.Location = new Point(120, 12);
			this.txtFile.Name = "txtFile";
			this.txtFile.ReadOnly = true;
			this.txtFile.Size = new Size(280, 23);
			this.txtFile.TabIndex = 0;

			this.btnBrowse.Location = new Point(406, 11);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new Size(90, 25);
			this.btnBrowse.TabIndex = 1;
			this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);

			this.lblAuthor.AutoSize = true;
			this.lblAuthor.Location = new Point(12, 47);
			this.lblAuthor.Name = "lblAuthor";

			this.txtAuthor.Location = new Point(120, 44);
			this.txtAuthor.Name = "txtAuthor";
			this.txtAuthor.Size = new Size(180, 23);
			this.txtAuthor.TabIndex = 2;
			this.txtAuthor.TextChanged += new EventHandler(this.txtAuthor_TextChanged);

			this.lblWorkType.AutoSize = true;
			this.lblWorkType.Location = new Point(12, 76);
			this.lblWorkType.Name = "lblWorkType";

			this.txtWorkType.Location = new Point(120, 73);
			this.txtWorkType.Name = "txtWorkType";
			this.txtWorkType.Size = new Size(180, 23);
			this.txtWorkType.TabIndex = 3;
			this.txtWorkType.TextChanged += new EventHandler(this.txtWorkType_TextChanged);

			this.lblAny.Location = new Point(12, 104);
			this.lblAny.Name = "lblAny";
			this.lblAny.Size = new Size(484, 32);

			this.btnOK.Location = new Point(340, 144);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 25);
			this.btnOK.TabIndex = 4;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);

			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(421, 144);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 25);
			this.btnCancel.TabIndex = 5;

			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(508, 181);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.lblAuthor);
			this.Controls.Add(this.txtAuthor);
			this.Controls.Add(this.lblWorkType);
			this.Controls.Add(this.txtWorkType);
			this.Controls.Add(this.lblAny);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.Name = "TemplateAccociationDialog";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void SetControls()
		{
			this.Text = Glossary.GetString((int)Glossary.ID.TEMPLATE_ASSOCIATION_TITLE);
			this.lblFile.Text = Glossary.GetString((int)Glossary.ID.TEMPLATE_ASSOCIATION_FILE);
			this.btnBrowse.Text = Glossary.GetString((int)Glossary.ID.TEMPLATE_ASSOCIATION_BROWSE);
			this.lblAuthor.Text = Glossary.GetString((int)Glossary.ID.TEMPLATE_ASSOCIATION_AUTHOR);
			this.lblWorkType.Text = Glossary.GetString((int)Glossary.ID.TEMPLATE_ASSOCIATION_WORKTYPE);
			this.lblAny.Text = Glossary.GetString((int)Glossary.ID.TEMPLATE_ASSOCIATION_ANY);
			this.btnOK.Text = Glossary.GetString(Glossary.OK);
			this.btnCancel.Text = Glossary.GetString(1002);
		}

		private void SetText(TextBox textBox, string value)
		{
			// The flag brackets the assignment, so the TextChanged filter fires but returns at
			// once and values from the caller are kept unfiltered.
			textChanging = true;
			textBox.Text = value ?? string.Empty;
			textChanging = false;
		}
		#endregion

		#region イベント
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = Glossary.GetString((int)Glossary.ID.TEMPLATE_ASSOCIATION_FILTER);
				dialog.CheckFileExists = true;
				// The dialog's starting folder and file name are seeded only from a non-empty
				// current path.
				if (!string.IsNullOrEmpty(txtFile.Text))
				{
					try
					{
						dialog.InitialDirectory = Path.GetDirectoryName(txtFile.Text);
						dialog.FileName = Path.GetFileName(txtFile.Text);
					}
					catch (ArgumentException)
					{
						// A path the dialog can't start from: it opens at its own folder.
					}
				}
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					// CheckFileExists means only the path of an existing file reaches this line.
					txtFile.Text = dialog.FileName;
				}
			}
		}

		/// <summary>作成者 ID に使えない文字を取り除き、長さを制限する</summary>
		private void txtAuthor_TextChanged(object sender, EventArgs e)
		{
			if (textChanging)
			{
				return;
			}
			// The caret position goes to the filter as well, so the filter can say where the caret
			// belongs once characters are removed.
			Apply(txtAuthor, StringCheck.CheckAuthorIDString(txtAuthor.Text, txtAuthor.SelectionStart));
		}

		/// <summary>ワークタイプ ID に使えない文字を取り除き、長さを制限する</summary>
		private void txtWorkType_TextChanged(object sender, EventArgs e)
		{
			if (textChanging)
			{
				return;
			}
			Apply(txtWorkType, StringCheck.CheckWorktypeIDString(txtWorkType.Text, txtWorkType.SelectionStart));
		}

		private void Apply(TextBox textBox, StringCheck.CheckStringResult result)
		{
			// Returning when nothing changed keeps the caret from being reset on every keystroke.
			if (result.resultCheckStr == textBox.Text)
			{
				return;
			}
			textChanging = true;
			textBox.Text = result.resultCheckStr ?? string.Empty;
			// Clamped to the range 0 to the text length: for example, a returned position of 9 on
			// a 6-character result puts the caret at 6.
			textBox.SelectionStart = Math.Min(Math.Max(result.resultSelectStart, 0), textBox.Text.Length);
			textChanging = false;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// A file is required for every association, the default template included.
			if (string.IsNullOrEmpty(txtFile.Text))
			{
				MessageBox.Show(this, Glossary.GetString((int)Glossary.ID.TEMPLATE_ASSOCIATION_SELECT_FILE), this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				btnBrowse.Focus();
				return;
			}
			if (!isDefaultTemplate)
			{
				string author = TemplateAssociationAuthor;
				string workType = TemplateAssociationWorkType;
				// Compares the input with every other entry, ignoring case and treating a null
				// author or worktype as empty. For example, an entry with author "ab" and an empty
				// worktype blocks the input "AB" with an empty worktype, unless that entry is the
				// one at TemplateListSelectIndex.
				for (int i = 0; i < templateList.Count; i++)
				{
					CfgWfTemplate other = templateList[i] as CfgWfTemplate;
					// Skipping the edited entry keeps an unchanged association from matching
					// itself; entries that aren't CfgWfTemplate are ignored.
					if (i == templateListSelectIndex || other == null)
					{
						continue;
					}
					if (string.Equals(other.strAuthor ?? string.Empty, author, StringComparison.OrdinalIgnoreCase)
						&& string.Equals(other.strWorkType ?? string.Empty, workType, StringComparison.OrdinalIgnoreCase))
					{
						MessageBox.Show(this, Glossary.GetString((int)Glossary.ID.TEMPLATE_ASSOCIATION_EXISTS), this.Text,
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
						txtAuthor.Focus();
						return;
					}
				}
			}
			// btnOK has no DialogResult of its own, so the checks above always run first, and only
			// this assignment makes ShowDialog return OK.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion
	}
}
