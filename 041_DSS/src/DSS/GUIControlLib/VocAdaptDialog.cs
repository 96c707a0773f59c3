/*
 * Shows the new words as a checked list with every line checked at first, and turns the checked
 * lines back into vocAdaptWord entries when asked. The caller sets NewWordProfileList before
 * showing the dialog and reads adaptationWordList after OK.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.UtilityLib;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 最適化で見つかった新しい単語のうち、語彙に追加するものを選ぶダイアログです。
	/// 一覧の各行は「作成者\t表記」又は表記です。
	/// </summary>
	public class VocAdaptDialog : Form
	{
		private readonly CheckedListBox wordListBox = new CheckedListBox();

		public VocAdaptDialog()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(320, 240);
			wordListBox.CheckOnClick = true;
			wordListBox.SetBounds(12, 12, 296, 180);
			Button okButton = new Button();
			okButton.Text = Glossary.GetString(1001);
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(137, 202, 80, 26);
			Button cancelButton = new Button();
			cancelButton.Text = Glossary.GetString(1002);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(228, 202, 80, 26);
			Controls.AddRange(new Control[] { wordListBox, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>見つかった新しい単語</summary>
		public List<string> NewWordProfileList
		{
			set
			{
				// Replacing the list drops the earlier items and their check state. The value must
				// not be null, because foreach would throw.
				wordListBox.Items.Clear();
				foreach (string word in value)
				{
					wordListBox.Items.Add(word, true);
				}
			}
		}

		/// <summary>語彙に追加する単語（チェックした単語）</summary>
		public List<vocAdaptWord> adaptationWordList
		{
			get
			{
				List<vocAdaptWord> words = new List<vocAdaptWord>();
				foreach (string item in wordListBox.CheckedItems)
				{
					// "A1\tword" gives author "A1" and written "word", while "word" alone gives an
					// empty author. With more than one tab, the parts between the first and the
					// last are dropped.
					string[] parts = item.Split('\t');
					string author = (parts.Length > 1) ? parts[0] : string.Empty;
					string written = parts[parts.Length - 1];
					words.Add(new vocAdaptWord(author, written, string.Empty));
				}
				return words;
			}
		}
	}
}
