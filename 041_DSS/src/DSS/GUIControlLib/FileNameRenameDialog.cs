/*
 * Asks for a shorter file name when the save path is too long. The caller sets FileName and
 * RecodingFolderPath before showing the dialog. On load and on every text change, OK is enabled
 * only if the box passes CommonMethods.LengthCheckTextBox and the folder path combined with the
 * name is not too long.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Glossary = DSS.GUIResourceLib.Glossary;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 保存先のパスが長すぎるときに、短いファイル名を入力させるダイアログです。保存先のパスに収まる名前でなければ OK にできません。
	/// </summary>
	public class FileNameRenameDialog : Form
	{
		private readonly TextBox fileNameTextBox = new TextBox();
		private readonly Button okButton = new Button();

		public FileNameRenameDialog()
		{
			Text = Application.ProductName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 120);

			Label messageLabel = new Label();
			messageLabel.Text = Glossary.GetString(Glossary.DLG_FILE_NAME_TOO_LONG);
			messageLabel.SetBounds(12, 12, 336, 36);
			fileNameTextBox.SetBounds(12, 50, 336, 22);
			// CommonMethods.TextBoxChanged runs first, so the OK state is computed from the box as
			// that call leaves it.
			fileNameTextBox.TextChanged += delegate { CommonMethods.TextBoxChanged(fileNameTextBox, true); UpdateOkButton(); };
			okButton.Text = Glossary.GetString(1001);
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(177, 84, 80, 26);
			Button cancelButton = new Button();
			cancelButton.Text = Glossary.GetString(1002);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(268, 84, 80, 26);
			Controls.AddRange(new Control[] { messageLabel, fileNameTextBox, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>ファイル名</summary>
		public string FileName
		{
			get { return fileNameTextBox.Text; }
			set { fileNameTextBox.Text = value; }
		}

		/// <summary>保存先のフォルダのパス</summary>
		public string RecodingFolderPath { get; set; }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Needed because RecodingFolderPath is normally set after FileName; the check run by
			// setting FileName saw the path as it was at that moment.
			UpdateOkButton();
		}

		private void UpdateOkButton()
		{
			// A null folder path is treated as empty, so only the name itself is measured.
			string path = Path.Combine(RecodingFolderPath ?? string.Empty, fileNameTextBox.Text);
			okButton.Enabled = CommonMethods.LengthCheckTextBox(fileNameTextBox) && !NameAndPathCheck.IsFileNameTooLong(path);
		}
	}
}
