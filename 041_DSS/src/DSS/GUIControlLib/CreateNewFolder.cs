/*
 * Asks for a new folder name in a text box with OK and Cancel buttons, whose captions and window
 * title come from Glossary by number. The caller sets PearentFolder and reads NewFolderName after
 * the dialog returns; the dialog itself only stores PearentFolder.
 */
using System.Drawing;
using System.Windows.Forms;
using DSS.FolderLib;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 新しいフォルダの名前を入力するダイアログです。
	/// </summary>
	public class CreateNewFolder : Form
	{
		private readonly TextBox nameTextBox = new TextBox();

		public CreateNewFolder()
		{
			Text = Glossary.GetStringTrimAccesskey(1211);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(320, 82);

			nameTextBox.SetBounds(12, 12, 296, 22);
			nameTextBox.TextChanged += delegate { CommonMethods.TextBoxChanged(nameTextBox, true); };
			Button okButton = new Button();
			okButton.Text = Glossary.GetString(1001);
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(137, 46, 80, 26);
			Button cancelButton = new Button();
			cancelButton.Text = Glossary.GetString(1002);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(228, 46, 80, 26);
			Controls.AddRange(new Control[] { nameTextBox, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>新しいフォルダを作る親のフォルダ</summary>
		public FolderReference PearentFolder { get; set; }

		/// <summary>新しいフォルダの名前</summary>
		public string NewFolderName
		{
			// Leading and trailing spaces are trimmed only on read, so "  memo " typed in comes
			// back as "memo" while the box still shows the spaces.
			get { return nameTextBox.Text.Trim(); }
			set { nameTextBox.Text = value; }
		}
	}
}
