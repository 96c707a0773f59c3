/*
 * Builds a fixed-size dialog with the waiting list above two buttons; callers switch each button
 * on or off and ask the list to reload through the public methods.
 */
using System.Drawing;
using System.Windows.Forms;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 音声プロファイルの最適化（適応）の待ちリストを表示し、最適化の続行・取り消しを行うダイアログです。
	/// </summary>
	public class AdaptationDialog : Form
	{
		private readonly AdaptationWaitingList waitingList = new AdaptationWaitingList();
		private readonly Button continueButton = new Button();
		private readonly Button cancelButton = new Button();

		public AdaptationDialog()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(480, 300);
			waitingList.SetBounds(12, 12, 456, 238);
			continueButton.Text = Glossary.GetString(1001);
			// Both buttons carry a DialogResult, so when the form is shown modally either click
			// closes it and returns OK or Cancel.
			continueButton.DialogResult = DialogResult.OK;
			continueButton.SetBounds(297, 262, 80, 26);
			cancelButton.Text = Glossary.GetString(1002);
			cancelButton.DialogResult = DialogResult.Cancel;
			// Cancel's right edge, 388 + 80 = 468, lines up with the list's right edge, 12 + 456 =
			// 468.
			cancelButton.SetBounds(388, 262, 80, 26);
			Controls.AddRange(new Control[] { waitingList, continueButton, cancelButton });
		}

		/// <summary>
		/// 続行ボタンを有効/無効にします。
		/// </summary>
		public void SetContinueButton(bool enabled)
		{
			continueButton.Enabled = enabled;
		}

		/// <summary>
		/// 取り消しボタンを有効/無効にします。
		/// </summary>
		public void SetCancelButton(bool enabled)
		{
			cancelButton.Enabled = enabled;
		}

		/// <summary>
		/// 待ちリストを読み直します。
		/// </summary>
		public void updateWaitingList()
		{
			waitingList.Reflesh();
		}
	}
}
