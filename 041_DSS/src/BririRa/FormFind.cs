using System;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace BririRa
{
	/// <summary>
	/// The editor's modeless Find window: finds the word in the editor's text from the caret, down
	/// or up, with the whole word and case options (shown unless collapsed). When it closes it
	/// raises DialogPref with its choices, position and last word, which the editor keeps for the
	/// next time.
	/// </summary>
	public class FormFind : Form
	{
		private readonly RichTextBox richTextBox;
		private readonly TextBox wordTextBox = new TextBox();
		private readonly Button findNextButton = new Button();
		private readonly Button optionsButton = new Button();
		private readonly CheckBox wholeWordCheckBox = new CheckBox();
		private readonly CheckBox caseCheckBox = new CheckBox();
		private readonly RadioButton upRadioButton = new RadioButton();
		private readonly RadioButton downRadioButton = new RadioButton();
		private readonly Panel optionsPanel = new Panel();

		/// <summary>The editor's name, the caption of the not-found message</summary>
		public string ModuleName { get; set; }

		/// <summary>Raised when the window closes</summary>
		public event EventHandler DialogPref;

		public bool bBtnCollapsed { get; private set; }

		public bool bChkWholeword { get { return wholeWordCheckBox.Checked; } }

		public bool bChkCase { get { return caseCheckBox.Checked; } }

		public bool bRdobtnDown { get { return downRadioButton.Checked; } }

		public int iFindXPos { get; private set; }

		public int iFindYPos { get; private set; }

		/// <summary>The last word searched for (null when none was)</summary>
		public string sWord { get; private set; }

		public FormFind(RichTextBox richTextBox, bool bCollapsed, bool bMatchWhole, bool bMatchCase, bool bDown, int x, int y, string sLastWord)
		{
			this.richTextBox = richTextBox;
			Text = Glossary.GetStringTrimAccesskey(3174);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			ClientSize = new Size(340, 110);
			wordTextBox.SetBounds(12, 12, 220, 22);
			wordTextBox.Text = sLastWord ?? string.Empty;
			findNextButton.SetBounds(240, 10, 88, 26);
			findNextButton.Text = Glossary.GetStringTrimAccesskey(3174);
			optionsButton.SetBounds(240, 40, 88, 26);
			optionsButton.Text = "...";
			optionsPanel.SetBounds(12, 40, 220, 64);
			wholeWordCheckBox.SetBounds(0, 0, 110, 22);
			wholeWordCheckBox.Text = "Whole word";
			wholeWordCheckBox.Checked = bMatchWhole;
			caseCheckBox.SetBounds(0, 24, 110, 22);
			caseCheckBox.Text = "Match case";
			caseCheckBox.Checked = bMatchCase;
			upRadioButton.SetBounds(120, 0, 100, 22);
			upRadioButton.Text = "Up";
			downRadioButton.SetBounds(120, 24, 100, 22);
			downRadioButton.Text = "Down";
			upRadioButton.Checked = !bDown;
			downRadioButton.Checked = bDown;
			optionsPanel.Controls.AddRange(new Control[] { wholeWordCheckBox, caseCheckBox, upRadioButton, downRadioButton });
			Controls.AddRange(new Control[] { wordTextBox, findNextButton, optionsButton, optionsPanel });
			AcceptButton = findNextButton;
			SetCollapsed(bCollapsed);
			iFindXPos = x;
			iFindYPos = y;
			findNextButton.Click += delegate { FindNext(); };
			optionsButton.Click += delegate { SetCollapsed(!bBtnCollapsed); };
		}

		private void SetCollapsed(bool bCollapsed)
		{
			bBtnCollapsed = bCollapsed;
			optionsPanel.Visible = !bCollapsed;
			ClientSize = new Size(ClientSize.Width, bCollapsed ? 46 : 110);
		}

		/// <summary>
		/// Selects the next occurrence of the word after the selection (before it, upwards); when
		/// there is none, says so.
		/// </summary>
		public bool FindNext()
		{
			string word = wordTextBox.Text;
			if (word.Length == 0)
			{
				return false;
			}
			sWord = word;
			RichTextBoxFinds options = RichTextBoxFinds.None;
			if (bChkWholeword)
			{
				options |= RichTextBoxFinds.WholeWord;
			}
			if (bChkCase)
			{
				options |= RichTextBoxFinds.MatchCase;
			}
			int found;
			if (bRdobtnDown)
			{
				int start = Math.Min(richTextBox.SelectionStart + richTextBox.SelectionLength, richTextBox.TextLength);
				found = richTextBox.Find(word, start, richTextBox.TextLength, options);
			}
			else
			{
				found = richTextBox.Find(word, 0, richTextBox.SelectionStart, options | RichTextBoxFinds.Reverse);
			}
			if (found < 0)
			{
				MessageBox.Show(this, word, ModuleName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			richTextBox.Select(found, word.Length);
			richTextBox.ScrollToCaret();
			return true;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			iFindXPos = Location.X;
			iFindYPos = Location.Y;
			base.OnFormClosed(e);
			if (DialogPref != null)
			{
				DialogPref(this, EventArgs.Empty);
			}
		}
	}
}
