/*
 * Builds a fixed dialog that lists each failed item in two columns, its file name and the text
 * CommonMethods.ErrorMessage gives for its code, with the dictations first and the documents after
 * them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.FileOperationLib;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 読み込めなかったディクテーション・文書と、その理由（結果コード）の一覧を表示するダイアログです。
	/// </summary>
	public class NotItemDialog : Form
	{
		public NotItemDialog(List<ERROR_DICTATION> dictations, List<ERROR_DOCUMENT> docs)
		{
			Text = Application.ProductName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(420, 260);

			Label messageLabel = new Label();
			messageLabel.Text = Glossary.GetString(Glossary.DLG_NOT_ITEM_MESSAGE);
			messageLabel.SetBounds(12, 12, 396, 20);
			ListView itemListView = new ListView();
			itemListView.View = View.Details;
			itemListView.FullRowSelect = true;
			itemListView.Columns.Add(Glossary.GetString(Glossary.DLG_FILE_NAME), 130);
			// The second column has no header.
			itemListView.Columns.Add(string.Empty, 260);
			itemListView.SetBounds(12, 36, 396, 174);
			// A null list is skipped; a null dictation or document still gets a row, with an empty
			// name.
			if (dictations != null)
			{
				foreach (ERROR_DICTATION error in dictations)
				{
					string name = (error.dictation != null) ? error.dictation.FileName : string.Empty;
					itemListView.Items.Add(new ListViewItem(new string[] { name, CommonMethods.ErrorMessage(error.code) }));
				}
			}
			if (docs != null)
			{
				foreach (ERROR_DOCUMENT error in docs)
				{
					string name = (error.document != null) ? error.document.FileName : string.Empty;
					itemListView.Items.Add(new ListViewItem(new string[] { name, CommonMethods.ErrorMessage(error.code) }));
				}
			}
			Button okButton = new Button();
			okButton.Text = Glossary.GetString(1001);
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(328, 222, 80, 26);
			Controls.AddRange(new Control[] { messageLabel, itemListView, okButton });
			AcceptButton = okButton;
			// OK is both the accept and the cancel button, so Enter and Esc both close the dialog
			// with OK.
			CancelButton = okButton;
		}
	}
}
