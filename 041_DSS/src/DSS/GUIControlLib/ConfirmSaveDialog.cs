/*
 * Builds a fixed-size modal prompt that asks whether to save an edited dictation and turns the
 * user's answer into a dialog result. Yes gives OK and No gives Cancel through the buttons'
 * DialogResult. The answered flag lets the FormClosing handler tell a button press apart from
 * closing the window any other way, and that other way yields Abort.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.DeviceOperation;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 編集したディクテーションを保存するか確認するダイアログです。
	/// 保存する：OK、保存しない：Cancel、閉じる（何もしない）：Abort
	/// </summary>
	public class ConfirmSaveDialog : Form
	{
		public ConfirmSaveDialog()
		{
			Text = Application.ProductName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(306, 100);

			Label messageLabel = new Label();
			messageLabel.Text = Glossary.GetString(Glossary.DLG_CONFIRM_SAVE_MESSAGE);
			messageLabel.SetBounds(12, 12, 282, 36);
			Button yesButton = new Button();
			yesButton.Text = Glossary.GetString(Glossary.DLG_YES);
			yesButton.DialogResult = DialogResult.OK;
			yesButton.SetBounds(108, 60, 90, 26);
			Button noButton = new Button();
			noButton.Text = Glossary.GetString(Glossary.DLG_NO);
			noButton.DialogResult = DialogResult.Cancel;
			noButton.SetBounds(204, 60, 90, 26);
			Controls.AddRange(new Control[] { messageLabel, yesButton, noButton });
			AcceptButton = yesButton;
			// The Click handlers run before a modal dialog actually closes, so answered is already
			// true when FormClosing checks it; Enter reaches here as a Yes click through
			// AcceptButton.
			yesButton.Click += delegate { answered = true; };
			noButton.Click += delegate { answered = true; };
			// 右上の閉じるボタンで閉じたときは何もしない
			FormClosing += delegate { if (!answered) { DialogResult = DialogResult.Abort; } };
		}

		/// <summary>保存する/しないのどちらかが選ばれたかどうか</summary>
		private bool answered;

		/// <summary>
		/// 録音機
		/// </summary>
		public Device Device { get; set; }

		/// <summary>
		/// フットスイッチ
		/// </summary>
		public List<Device> FootSwitchList { get; set; }
	}
}
