/*
 * Edits the job data of a dictation. The caller sets DictationList, whose first entry fills the
 * text boxes, and sets flags such as IsNewDictation, FileLocked and PriorityLevel. OnLoad disables
 * every text box and check box when the file is locked. Clicking OK copies the fields back into
 * that first dictation through ApplyToDictation before the dialog closes with OK. Other entries of
 * the list are neither shown nor changed, and Style, Device and FootSwitchList are only stored
 * here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.DeviceOperation;
using DSS.DictationLib;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ディクテーションのジョブデータ（ファイル名、作成者ID、ワークタイプID、優先度、コメント）を編集するダイアログです。
	/// OK で閉じると、編集した値を TargetDictation に設定します。
	/// </summary>
	public class EditJobDataDialog : Form
	{
		/// <summary>
		/// ダイアログの表示形式
		/// </summary>
		public enum StyleType
		{
			/// <summary>メインウィンドウから</summary>
			Normal,
			/// <summary>録音窓から</summary>
			Directrecording
		}

		private readonly TextBox fileNameTextBox = new TextBox();
		private readonly TextBox authorTextBox = new TextBox();
		private readonly TextBox workTypeTextBox = new TextBox();
		private readonly CheckBox priorityCheckBox = new CheckBox();
		private readonly TextBox notesTextBox = new TextBox();
		private List<DictationReference> dictationList;

		public EditJobDataDialog()
		{
			Text = Glossary.GetString(Glossary.DLG_JOB_DATA_TITLE);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 232);

			// The three text rows are 30 pixels apart, starting at y 12. After the loop y is 102,
			// which positions the priority check box and the comment box below it.
			int y = 12;
			foreach (KeyValuePair<int, TextBox> row in new KeyValuePair<int, TextBox>[] {
				new KeyValuePair<int, TextBox>(Glossary.DLG_FILE_NAME, fileNameTextBox),
				new KeyValuePair<int, TextBox>(Glossary.DLG_AUTHOR_ID, authorTextBox),
				new KeyValuePair<int, TextBox>(Glossary.DLG_WORKTYPE_ID, workTypeTextBox) })
			{
				Label label = new Label();
				label.Text = Glossary.GetString(row.Key);
				label.SetBounds(12, y + 3, 90, 20);
				row.Value.SetBounds(108, y, 240, 22);
				Controls.Add(label);
				Controls.Add(row.Value);
				y += 30;
			}
			priorityCheckBox.Text = Glossary.GetString(Glossary.DLG_PRIORITY);
			priorityCheckBox.SetBounds(108, y, 240, 22);
			Label notesLabel = new Label();
			notesLabel.Text = Glossary.GetString(Glossary.DLG_COMMENT);
			notesLabel.SetBounds(12, y + 33, 90, 20);
			notesTextBox.Multiline = true;
			notesTextBox.SetBounds(108, y + 30, 240, 50);
			Button okButton = new Button();
			okButton.Text = Glossary.GetString(1001);
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(177, 194, 80, 26);
			// The copy runs on Click, which Enter also raises through AcceptButton. Cancel and
			// closing the window never touch the dictation.
			okButton.Click += delegate { ApplyToDictation(); };
			Button cancelButton = new Button();
			cancelButton.Text = Glossary.GetString(1002);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(268, 194, 80, 26);
			Controls.AddRange(new Control[] { priorityCheckBox, notesLabel, notesTextBox, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>新規のディクテーションかどうか（新規ならファイル名を編集できる）</summary>
		public bool IsNewDictation
		{
			// A new TextBox is not read-only, so a new dialog counts as a new dictation until this
			// is set to false.
			get { return !fileNameTextBox.ReadOnly; }
			set { fileNameTextBox.ReadOnly = !value; }
		}

		/// <summary>優先度</summary>
		public bool Priority
		{
			get { return priorityCheckBox.Checked; }
			set { priorityCheckBox.Checked = value; }
		}

		/// <summary>ロックされたファイルかどうか（ロックされていれば編集できない）</summary>
		public bool FileLocked { get; set; }

		/// <summary>優先度のレベル</summary>
		public uint PriorityLevel { get; set; }

		/// <summary>表示形式</summary>
		public StyleType Style { get; set; }

		/// <summary>録音機</summary>
		public Device Device { get; set; }

		/// <summary>フットスイッチ</summary>
		public List<Device> FootSwitchList { get; set; }

		/// <summary>
		/// 編集するディクテーション。先頭のディクテーションの値を表示します。
		/// </summary>
		public List<DictationReference> DictationList
		{
			get { return dictationList; }
			set
			{
				// The list is stored even when it is null or empty; in that case the boxes keep
				// their previous text. The priority check box is never filled from the dictation
				// and keeps whatever Priority was set to.
				dictationList = value;
				DictationReference dictation = TargetDictation;
				if (dictation == null)
				{
					return;
				}
				fileNameTextBox.Text = dictation.FileName;
				authorTextBox.Text = dictation.AuthorID;
				workTypeTextBox.Text = dictation.WorkTypeID;
				notesTextBox.Text = dictation.Notes;
			}
		}

		/// <summary>
		/// 編集したディクテーション
		/// </summary>
		public DictationReference TargetDictation
		{
			get { return (dictationList != null && dictationList.Count > 0) ? dictationList[0] : null; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// FileLocked is read only when the form loads, so it must be set before the dialog is
			// shown. The file name box is disabled too, even for a new dictation.
			foreach (Control control in Controls)
			{
				if (control is TextBox || control is CheckBox)
				{
					control.Enabled = !FileLocked;
				}
			}
		}

		/// <summary>
		/// 編集した値をディクテーションに設定します。
		/// </summary>
		private void ApplyToDictation()
		{
			DictationReference dictation = TargetDictation;
			// When the file is locked or there is no dictation, nothing is copied, although OK
			// still closes the dialog with DialogResult.OK.
			if (dictation == null || FileLocked)
			{
				return;
			}
			if (IsNewDictation)
			{
				// The file name is written only for a new dictation, which matches the read-only
				// box for an existing one.
				dictation.FileName = fileNameTextBox.Text;
			}
			dictation.AuthorID = authorTextBox.Text;
			dictation.WorkTypeID = workTypeTextBox.Text;
			dictation.Notes = notesTextBox.Text;
			// Example: checked with PriorityLevel 5 gives PriorityOn and level 5; unchecked gives
			// PriorityOff and level 0, whatever PriorityLevel holds.
			dictation.PriorityStatus = Priority ? DSS.DssFormat.DssPriorityStatus.PriorityOn : DSS.DssFormat.DssPriorityStatus.PriorityOff;
			dictation.PriorityLevel = Priority ? (int)PriorityLevel : 0;
		}
	}
}
