/*
 * Shows a check box and a drop-down list of four recognition targets. The caller sets
 * AddToRecognition, FunctionValue and RuleList, shows the dialog and reads them back after OK. The
 * folder type is fixed at construction and is only read back through FolderType.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// The background speech recognition setting of a folder (download tray or inbox): whether its
	/// files are added to the recognition queue, and which of them. The folder's rules are handed
	/// in and back unchanged.
	/// </summary>
	public class BackgroundSpeechRecognitionDialog : DialogForm
	{
		public enum BackgroundSRFolderType
		{
			DownloadTray,
			Inbox
		}

		private readonly BackgroundSRFolderType folderType;
		private CheckBox addToRecognitionCheckBox;
		private ComboBox targetComboBox;
		private Button okButton;
		private Button cancelButton;

		public BackgroundSpeechRecognitionDialog(BackgroundSRFolderType folderType)
		{
			this.folderType = folderType;
			InitializeComponent();
			// FunctionValue casts between the combo index and the enum, so these items must stay
			// in the order of the enum's values.
			foreach (BackgroundSRAddToRecognition target in new BackgroundSRAddToRecognition[] {
				BackgroundSRAddToRecognition.DLReceiverNoRule, BackgroundSRAddToRecognition.DLReceiverWithRule,
				BackgroundSRAddToRecognition.AllFilesNoRule, BackgroundSRAddToRecognition.AllFilesWithRule })
			{
				this.targetComboBox.Items.Add(BackgroundSpeechRecognition.ToText(target));
			}
			// Sets SelectedIndex to the numeric value of DLReceiverNoRule.
			this.FunctionValue = BackgroundSRAddToRecognition.DLReceiverNoRule;
		}

		/// <summary>
		/// The folder kind the dialog was opened for.
		/// </summary>
		public BackgroundSRFolderType FolderType
		{
			get { return this.folderType; }
		}

		public bool AddToRecognition
		{
			get { return this.addToRecognitionCheckBox.Checked; }
			set { this.addToRecognitionCheckBox.Checked = value; }
		}

		public BackgroundSRAddToRecognition FunctionValue
		{
			// With no selection, the index -1 is cast as it is.
			get { return (BackgroundSRAddToRecognition)this.targetComboBox.SelectedIndex; }
			// A value with no matching item index makes the combo box throw
			// ArgumentOutOfRangeException.
			set { this.targetComboBox.SelectedIndex = (int)value; }
		}

		/// <summary>
		/// The folder's author and worktype rules.
		/// </summary>
		public ArrayList RuleList { get; set; }

		private void InitializeComponent()
		{
			this.addToRecognitionCheckBox = new CheckBox();
			this.targetComboBox = new ComboBox();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.SuspendLayout();
			this.addToRecognitionCheckBox.Location = new Point(12, 12);
			this.addToRecognitionCheckBox.Size = new Size(300, 24);
			this.addToRecognitionCheckBox.Text = "Add to recognition queue";
			this.targetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.targetComboBox.Location = new Point(12, 42);
			this.targetComboBox.Size = new Size(300, 24);
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(156, 80);
			this.okButton.Size = new Size(75, 25);
			this.okButton.Text = Glossary.GetString(Glossary.OK);
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(237, 80);
			this.cancelButton.Size = new Size(75, 25);
			this.cancelButton.Text = Glossary.GetString((int)Glossary.ID.Common_Cancel);
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(324, 117);
			this.Controls.Add(this.addToRecognitionCheckBox);
			this.Controls.Add(this.targetComboBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Name = "BackgroundSpeechRecognitionDialog";
			this.ResumeLayout(false);
		}
	}
}
