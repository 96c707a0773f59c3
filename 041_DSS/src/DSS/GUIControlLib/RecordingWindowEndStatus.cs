/*
 * Asks, when a recording ends, whether to keep the dictation pending or finished, and reports the
 * choice through Status after ShowDialog returns OK. Each choice button stores its status and sets
 * DialogResult to OK, which closes the modal dialog. The Cancel button or Escape returns Cancel
 * and leaves Status at Pendig. Device and FootSwitchList are only stored for the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.DeviceOperation;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 録音窓を閉じるときに、ディクテーションを保留中と完了のどちらで保存するかを選ぶダイアログです。
	/// </summary>
	public class RecordingWindowEndStatus : Form
	{
		/// <summary>
		/// ステータス
		/// </summary>
		public enum StatusType
		{
			/// <summary>保留中</summary>
			Pendig = 1,
			/// <summary>完了</summary>
			Finished = 2,
		}

		/// <summary>
		/// Stays Pendig unless a choice button was pressed, so it tells the choice only when the
		/// result is OK.
		/// </summary>
		private StatusType status = StatusType.Pendig;

		public RecordingWindowEndStatus()
		{
			Text = Application.ProductName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(306, 100);

			Label messageLabel = new Label();
			messageLabel.Text = Glossary.GetString(Glossary.DLG_RECORDING_END_MESSAGE);
			messageLabel.SetBounds(12, 12, 282, 36);
			Button pendingButton = new Button();
			pendingButton.Text = Glossary.GetString(Glossary.DLG_PENDING);
			pendingButton.SetBounds(12, 60, 90, 26);
			// This calls the private Close(StatusType) overload, not Form.Close; the form closes
			// because DialogResult is set.
			pendingButton.Click += delegate { Close(StatusType.Pendig); };
			Button finishedButton = new Button();
			finishedButton.Text = Glossary.GetString(Glossary.DLG_FINISHED);
			finishedButton.SetBounds(108, 60, 90, 26);
			finishedButton.Click += delegate { Close(StatusType.Finished); };
			Button cancelButton = new Button();
			cancelButton.Text = Glossary.GetString(1002);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(204, 60, 90, 26);
			Controls.AddRange(new Control[] { messageLabel, pendingButton, finishedButton, cancelButton });
			// Lets Escape act as the cancel button.
			CancelButton = cancelButton;
		}

		/// <summary>
		/// 選ばれたステータス
		/// </summary>
		public StatusType Status
		{
			get { return status; }
		}

		/// <summary>
		/// 録音機
		/// </summary>
		public Device Device { get; set; }

		/// <summary>
		/// フットスイッチ
		/// </summary>
		public List<Device> FootSwitchList { get; set; }

		private void Close(StatusType selected)
		{
			status = selected;
			DialogResult = DialogResult.OK;
		}
	}
}
