/*
 * Dialog shown when a recorded dictation is finished; it lets the user set the file name, pick one
 * of the PC's folders as the save destination, and choose whether to send. The constructor fills
 * the folder combo once from the file operation's folder tree and preselects the Recording Tray.
 * The caller then sets FileName, SelectedFolder, Send and the key properties before showing the
 * dialog. Key presses that match the configured keys cycle the folder or toggle sending, through
 * the same public methods a caller can wire to other inputs. When OK closes the dialog,
 * OnFormClosing checks the resulting full path and keeps the dialog open if the name is refused.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DSS.DeviceOperation;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.UtilityLib;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 録音したディクテーションを完了にするときに、ファイル名、保存先のフォルダ、送信するかどうかを決めるダイアログです。
	/// 保存先の切り替えと送信の切り替えは、ショートカットキー、ホットキー（changeSavingFolder_Click、sendDictation_Click）でも行えます。
	/// </summary>
	public class DictationFinishedDialog : Form
	{
		private readonly TextBox fileNameTextBox = new TextBox();
		private readonly ComboBox folderComboBox = new ComboBox();
		private readonly CheckBox sendCheckBox = new CheckBox();
		/// <summary>
		/// Holds the extension of the name last given through the FileName setter, or empty if none
		/// was given. OnFormClosing appends it when the user types a name without an extension.
		/// </summary>
		private string extension = "";

		public DictationFinishedDialog()
		{
			Text = Glossary.GetString(Glossary.DLG_FINISH_TITLE);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			// With KeyPreview set, the form's KeyDown sees keys before the focused control does,
			// so the folder and send keys work from any field.
			KeyPreview = true;
			ClientSize = new Size(360, 150);

			Label fileNameLabel = new Label();
			fileNameLabel.Text = Glossary.GetString(Glossary.DLG_FILE_NAME);
			fileNameLabel.SetBounds(12, 15, 90, 20);
			fileNameTextBox.SetBounds(108, 12, 240, 22);
			Label folderLabel = new Label();
			folderLabel.Text = Glossary.GetString(Glossary.DLG_SAVE_FOLDER);
			folderLabel.SetBounds(12, 45, 90, 20);
			folderComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			// Items are FolderItem objects, so the combo displays their Name property.
			folderComboBox.DisplayMember = "Name";
			folderComboBox.SetBounds(108, 42, 240, 22);
			sendCheckBox.Text = Glossary.GetString(Glossary.DLG_SEND_DICTATION);
			sendCheckBox.SetBounds(108, 72, 240, 22);
			Button okButton = new Button();
			okButton.Text = Glossary.GetString(1001);
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(177, 112, 80, 26);
			Button cancelButton = new Button();
			cancelButton.Text = Glossary.GetString(1002);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(268, 112, 80, 26);
			Controls.AddRange(new Control[] { fileNameLabel, fileNameTextBox, folderLabel, folderComboBox, sendCheckBox, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;

			// 保存先の候補はパソコンのフォルダ
			FileOperation fileOperation = AppCoreModule.GetFileOperation();
			List<FolderReference> folders = null;
			// folders[0] is taken as the root of the tree. If the call fails or returns nothing,
			// the combo stays empty.
			if (fileOperation != null && fileOperation.GetAllFolders(out folders) == ResultCode.SUCCESS && folders != null && folders.Count > 0)
			{
				// The folders under the tree's root, as the folder select dialog walks them.
				AddFolders(folders[0].SubFolders);
			}
			// When no Recording Tray was found, the first listed folder is chosen. With no folders
			// at all nothing is selected, and SelectedFolder returns null.
			if (folderComboBox.SelectedIndex < 0 && folderComboBox.Items.Count > 0)
			{
				folderComboBox.SelectedIndex = 0;
			}
			// The handler is attached once, here; later changes to the key properties are read on
			// each key press.
			KeyDown += DictationFinishedDialog_KeyDown;
		}

		/// <summary>
		/// Lists the folders that have a name and a path, and their subfolders; the Recording Tray, where a new
		/// dictation is recorded, is chosen at first.
		/// </summary>
		private void AddFolders(List<FolderReference> folders)
		{
			if (folders == null)
			{
				return;
			}
			// Walks the tree depth first, so each folder is listed before its subfolders. If
			// several Recording Tray folders exist, the last one found stays selected.
			foreach (FolderReference folder in folders)
			{
				if (folder.TargetName != null && folder.TargetPath != null)
				{
					int index = folderComboBox.Items.Add(new FolderItem(folder));
					if (folder.FolderType == FolderType.RecordingTray)
					{
						folderComboBox.SelectedIndex = index;
					}
				}
				// Subfolders are walked even when their parent was skipped for lacking a name or
				// path.
				AddFolders(folder.SubFolders);
			}
		}

		/// <summary>
		/// OK refuses a name that is too long, that can't name a file or that a file of the chosen folder has, with
		/// the messages the audio capture dialog gives for them, and the dialog stays open.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			FolderReference folder = SelectedFolder;
			// The checks run only when the dialog is closing with OK and a folder with a path is
			// selected. Cancel, or OK with no folder, always closes.
			if (DialogResult == DialogResult.OK && folder != null && folder.TargetPath != null)
			{
				// A name without an extension is saved with that of the name the dialog was given.
				string fileName = (Path.GetExtension(FileName) == "") ? FileName + extension : FileName;
				string fullName = folder.TargetPath.PathIs + "\\" + fileName;
				// The three checks run in this order, and the first failure stops the rest: length
				// of the full path, then validity of the name as typed, then an existing file with
				// that path.
				if (NameAndPathCheck.IsFileNameTooLong(fullName))
				{
					MessageBox.Show(Glossary.GetString(Glossary.StringEnum.FILE_NAME_IS_TOO_LONG), Glossary.GetString(Glossary.StringEnum.CAUTION), MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
				}
				else if (NameAndPathCheck.IsValidName(FileName, true, true) == false)
				{
					// This method shows no message of its own for an invalid name; e.Cancel alone
					// keeps the dialog open.
					e.Cancel = true;
				}
				else if (NameAndPathCheck.IsSameFileName(fullName))
				{
					MessageBox.Show(Glossary.GetString(Glossary.StringEnum.CAN_NOT_USE_THIS_FILE_NAME), Glossary.GetString(Glossary.StringEnum.CAUTION), MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
				}
			}
			base.OnFormClosing(e);
		}

		/// <summary>ファイル名</summary>
		public string FileName
		{
			get { return fileNameTextBox.Text; }
			set
			{
				fileNameTextBox.Text = value;
				// The getter returns the text as the user left it, while the extension captured
				// here is kept for OnFormClosing.
				extension = Path.GetExtension(value);
			}
		}

		/// <summary>保存先のフォルダ</summary>
		public FolderReference SelectedFolder
		{
			get
			{
				FolderItem item = folderComboBox.SelectedItem as FolderItem;
				return (item != null) ? item.Folder : null;
			}
			set
			{
				// A null value leaves the current selection unchanged.
				if (value == null)
				{
					return;
				}
				foreach (FolderItem item in folderComboBox.Items)
				{
					// Matches on FolderID and FolderType rather than on the object, so a different
					// FolderReference for the same folder still selects the listed item.
					if (item.Folder.FolderID == value.FolderID && item.Folder.FolderType == value.FolderType)
					{
						folderComboBox.SelectedItem = item;
						return;
					}
				}
				// A folder that is not in the list is appended and selected, so the caller's
				// choice is always offered.
				folderComboBox.SelectedIndex = folderComboBox.Items.Add(new FolderItem(value));
			}
		}

		/// <summary>完了後に送信するかどうか</summary>
		public bool Send
		{
			get { return sendCheckBox.Checked; }
			set { sendCheckBox.Checked = value; }
		}

		/// <summary>保存先を切り替えるキー</summary>
		public Keys SelectFolderKey { get; set; }

		/// <summary>送信を切り替えるキー</summary>
		public Keys SendKey { get; set; }

		/// <summary>保存先を切り替えるショートカットキー</summary>
		public Keys ChangeSavingFolderShortCut { get; set; }

		/// <summary>送信を切り替えるショートカットキー</summary>
		public Keys SendNotSendDictationShortCut { get; set; }

		/// <summary>録音機</summary>
		public Device Device { get; set; }

		/// <summary>フットスイッチ</summary>
		public List<Device> FootSwitchList { get; set; }

		/// <summary>
		/// 保存先を次のフォルダに切り替えます。
		/// </summary>
		public void changeSavingFolder_Click(object sender, EventArgs e)
		{
			if (folderComboBox.Items.Count > 0)
			{
				// Wraps around at the end. For example, with 3 items index 2 moves to 0, and with
				// nothing selected (-1) the first item is chosen.
				folderComboBox.SelectedIndex = (folderComboBox.SelectedIndex + 1) % folderComboBox.Items.Count;
			}
		}

		/// <summary>
		/// 送信する／しないを切り替えます。
		/// </summary>
		public void sendDictation_Click(object sender, EventArgs e)
		{
			sendCheckBox.Checked = !sendCheckBox.Checked;
		}

		private void DictationFinishedDialog_KeyDown(object sender, KeyEventArgs e)
		{
			// The key properties default to Keys.None, so without this check an unset property
			// would match a None key event.
			if (e.KeyData == Keys.None)
			{
				return;
			}
			// The folder keys are tested first, so a key set for both actions only changes the
			// folder.
			if (e.KeyData == SelectFolderKey || e.KeyData == ChangeSavingFolderShortCut)
			{
				changeSavingFolder_Click(sender, e);
				e.Handled = true;
			}
			else if (e.KeyData == SendKey || e.KeyData == SendNotSendDictationShortCut)
			{
				sendDictation_Click(sender, e);
				e.Handled = true;
			}
		}

		/// <summary>
		/// 保存先の候補
		/// </summary>
		private class FolderItem
		{
			public FolderItem(FolderReference folder)
			{
				Folder = folder;
			}

			public FolderReference Folder { get; private set; }

			public string Name
			{
				// AddFolders lists only named folders, but one added through SelectedFolder may
				// have no name, in which case its IDString is shown.
				get { return (Folder.TargetName != null) ? Folder.TargetName.NameIs : Folder.IDString; }
			}
		}
	}
}
