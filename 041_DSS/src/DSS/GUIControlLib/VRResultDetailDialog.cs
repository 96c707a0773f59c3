using System.Drawing;
using System.Windows.Forms;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 音声認識・辞書適用の結果の詳細（ファイル名、結果、詳細、対処）を表示するダイアログです。
	/// </summary>
	public class VRResultDetailDialog : Form
	{
		private readonly TextBox fileNameBox = new TextBox();
		private readonly TextBox statusBox = new TextBox();
		private readonly TextBox detailsBox = new TextBox();
		private readonly TextBox solutionBox = new TextBox();

		public VRResultDetailDialog()
		{
			Text = Application.ProductName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 300);

			int y = 12;
			foreach (TextBox box in new TextBox[] { fileNameBox, statusBox, detailsBox, solutionBox })
			{
				box.ReadOnly = true;
				box.Multiline = (box == detailsBox || box == solutionBox);
				box.ScrollBars = box.Multiline ? ScrollBars.Vertical : ScrollBars.None;
				int height = box.Multiline ? 80 : 22;
				box.SetBounds(12, y, 396, height);
				y += height + 8;
				Controls.Add(box);
			}
			Button okButton = new Button();
			okButton.Text = Glossary.GetString(1001);
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(328, 264, 80, 26);
			Controls.Add(okButton);
			AcceptButton = okButton;
			CancelButton = okButton;
		}

		/// <summary>ダイアログの題名</summary>
		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		/// <summary>ファイル名</summary>
		public string FileName
		{
			get { return fileNameBox.Text; }
			set { fileNameBox.Text = value; }
		}

		/// <summary>結果</summary>
		public string Status
		{
			get { return statusBox.Text; }
			set { statusBox.Text = value; }
		}

		/// <summary>詳細</summary>
		public string Details
		{
			get { return detailsBox.Text; }
			set { detailsBox.Text = value; }
		}

		/// <summary>対処</summary>
		public string Solution
		{
			get { return solutionBox.Text; }
			set { solutionBox.Text = value; }
		}
	}
}
