/*
 * Offers four mutually exclusive statuses as radio buttons, and SelectedStatus maps the checked
 * one to a status; OK and Cancel only close the dialog with their DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 音声認識エディタを閉じるときに、ディクテーションを校正依頼、終了、保留、キャンセルのどれにするかを選ぶダイアログです。
	/// </summary>
	public class ChangeStatusDialog : Form
	{
		private readonly RadioButton[] statusButtons = new RadioButton[4];
		/// <summary>
		/// Indexed in step with statusButtons and with the text ids in the constructor: button i
		/// shows text id i and yields statuses[i].
		/// </summary>
		private readonly VoiceRecognitionEventOperation.ChangeStatus[] statuses =
		{
			VoiceRecognitionEventOperation.ChangeStatus.SendForCorrection,
			VoiceRecognitionEventOperation.ChangeStatus.Finished,
			VoiceRecognitionEventOperation.ChangeStatus.Pending,
			VoiceRecognitionEventOperation.ChangeStatus.CancelConfirmation,
		};

		public ChangeStatusDialog()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(300, 170);
			int[] textIds = { 3501, 3502, 3503, 3504 };
			for (int i = 0; i < statusButtons.Length; i++)
			{
				statusButtons[i] = new RadioButton();
				statusButtons[i].Text = Glossary.GetStringTrimAccesskey(textIds[i]);
				statusButtons[i].SetBounds(16, 12 + i * 28, 268, 24);
				Controls.Add(statusButtons[i]);
			}
			// Index 1 starts checked, so unless the user changes it SelectedStatus returns
			// Finished.
			statusButtons[1].Checked = true;
			Button okButton = new Button();
			okButton.Text = Glossary.GetString(1001);
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(118, 134, 80, 26);
			Button cancelButton = new Button();
			cancelButton.Text = Glossary.GetString(1002);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(204, 134, 80, 26);
			Controls.AddRange(new Control[] { okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>
		/// 選んだ状態
		/// </summary>
		public VoiceRecognitionEventOperation.ChangeStatus SelectedStatus
		{
			get
			{
				for (int i = 0; i < statusButtons.Length; i++)
				{
					if (statusButtons[i].Checked)
					{
						return statuses[i];
					}
				}
				// Reached only if no button is checked; the constructor checks one, and radio
				// buttons in one container uncheck each other, so this is a fallback.
				return VoiceRecognitionEventOperation.ChangeStatus.UnknownStatus;
			}
		}
	}
}
