/*
 * Shows a message, a checkbox and a single button, and lets the caller set all three texts and
 * read the checkbox state back after the dialog closes. Every property forwards straight to its
 * child control, so values can be set before or after the dialog is shown.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 確認のメッセージと「今後このメッセージを表示しない」のチェックボックスを表示するダイアログです。
	/// </summary>
	public class ConfirmationDialog : Form
	{
		private readonly Label descriptionLabel = new Label();
		private readonly CheckBox checkBox = new CheckBox();
		private readonly Button okButton = new Button();

		public ConfirmationDialog()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 130);
			descriptionLabel.SetBounds(12, 12, 336, 56);
			checkBox.SetBounds(12, 72, 336, 22);
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(268, 98, 80, 26);
			Controls.AddRange(new Control[] { descriptionLabel, checkBox, okButton });
			// AcceptButton and CancelButton point at the same button, so Enter and Escape each
			// close the dialog with OK.
			AcceptButton = okButton;
			CancelButton = okButton;
		}

		/// <summary>メッセージ</summary>
		public string Description
		{
			get { return descriptionLabel.Text; }
			set { descriptionLabel.Text = value; }
		}

		/// <summary>チェックボックスの文字列</summary>
		public string CheckBoxText
		{
			get { return checkBox.Text; }
			set { checkBox.Text = value; }
		}

		/// <summary>OKボタンの文字列</summary>
		public string OkButtonText
		{
			get { return okButton.Text; }
			set { okButton.Text = value; }
		}

		/// <summary>チェックボックスがチェックされているかどうか</summary>
		public bool CheckState
		{
			get { return checkBox.Checked; }
			set { checkBox.Checked = value; }
		}

		/// <summary>チェックボックスを変更できないようにするかどうか</summary>
		public bool LockCheckBox
		{
			// Inverts Enabled: locking disables the checkbox, so its current CheckState stays
			// visible but cannot be changed.
			get { return !checkBox.Enabled; }
			set { checkBox.Enabled = !value; }
		}
	}
}
