/*
 * A fixed dialog whose label, picture and stop button all follow MailStatus. Setting the status
 * rewrites the label from StatusText and the picture from StatusImage, and enables stop only in
 * the four active states. The caller sets Message and MailStatus as the transfer proceeds and
 * handles StopSendRecieveEvent; the dialog never changes its own status.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Glossary = DSS.GUIResourceLib.Glossary;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// メール/FTPの送受信の状態とメッセージを表示するダイアログです。閉じても破棄せず、次の表示で再び使います。
	/// 停止ボタンで StopSendRecieveEvent を発生させます。
	/// </summary>
	public class MailStatusDialog : Form
	{
		/// <summary>
		/// 送受信の状態
		/// </summary>
		public enum Status
		{
			None,
			Init,
			Connecting,
			Sending,
			Receiving,
			Finished,
			Caution1,
			Failed,
			showFiledDialog,
			Cancelling,
		}

		private readonly Label statusLabel = new Label();
		private readonly PictureBox statusPicture = new PictureBox();
		private readonly TextBox messageTextBox = new TextBox();
		private readonly Button stopButton = new Button();
		/// <summary>
		/// Starts at None; the constructor sets it again through MailStatus so that the controls
		/// match it.
		/// </summary>
		private Status mailStatus = Status.None;

		/// <summary>
		/// 停止ボタンが押されたときに発生します。
		/// </summary>
		public event EventHandler StopSendRecieveEvent;

		public MailStatusDialog()
		{
			Text = Glossary.GetString(Glossary.DLG_SEND_RECEIVE_TITLE);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 200);

			statusPicture.SetBounds(12, 12, 32, 32);
			statusPicture.SizeMode = PictureBoxSizeMode.Zoom;
			statusLabel.SetBounds(52, 20, 296, 20);
			messageTextBox.Multiline = true;
			messageTextBox.ReadOnly = true;
			messageTextBox.ScrollBars = ScrollBars.Vertical;
			messageTextBox.SetBounds(12, 52, 336, 100);
			stopButton.Text = Glossary.GetString(Glossary.DLG_STOP);
			stopButton.SetBounds(177, 162, 80, 26);
			// Stop only raises the event; any change of status is left to the handler.
			stopButton.Click += delegate
			{
				if (StopSendRecieveEvent != null)
				{
					StopSendRecieveEvent(this, EventArgs.Empty);
				}
			};
			Button closeButton = new Button();
			closeButton.Text = Glossary.GetString(1001);
			closeButton.SetBounds(268, 162, 80, 26);
			// Close, and Esc through CancelButton, hide the dialog so that the same instance can
			// be shown again.
			closeButton.Click += delegate { Hide(); };
			Controls.AddRange(new Control[] { statusPicture, statusLabel, messageTextBox, stopButton, closeButton });
			CancelButton = closeButton;
			// With None the label is empty, there is no picture and stop is disabled.
			MailStatus = Status.None;
		}

		/// <summary>
		/// 送受信の状態。表示する文字列と画像、停止ボタンの有効/無効が変わります。
		/// </summary>
		public Status MailStatus
		{
			get { return mailStatus; }
			set
			{
				mailStatus = value;
				statusLabel.Text = StatusText;
				statusPicture.Image = StatusImage;
				// Stop is enabled only for Init, Connecting, Sending and Receiving; None,
				// Finished, Caution1, Failed, showFiledDialog and Cancelling disable it.
				stopButton.Enabled = (value == Status.Init || value == Status.Connecting || value == Status.Sending || value == Status.Receiving);
			}
		}

		/// <summary>
		/// 送受信で発生したメッセージ
		/// </summary>
		public string Message
		{
			get { return messageTextBox.Text; }
			set { messageTextBox.Text = value; }
		}

		/// <summary>
		/// 状態を表す文字列
		/// </summary>
		public string StatusText
		{
			get
			{
				switch (mailStatus)
				{
					case Status.Init:
						return Glossary.GetString(Glossary.DLG_MAIL_STATUS_INIT);
					case Status.Connecting:
						return Glossary.GetString(Glossary.DLG_MAIL_STATUS_CONNECTING);
					case Status.Sending:
						return Glossary.GetString(Glossary.DLG_MAIL_STATUS_SENDING);
					case Status.Receiving:
						return Glossary.GetString(Glossary.DLG_MAIL_STATUS_RECEIVING);
					case Status.Finished:
						return Glossary.GetString(Glossary.DLG_MAIL_STATUS_FINISHED);
					case Status.Caution1:
						return Glossary.GetString(Glossary.DLG_MAIL_STATUS_CAUTION);
					case Status.Failed:
					// showFiledDialog shows the same text as Failed.
					case Status.showFiledDialog:
						return Glossary.GetString(Glossary.DLG_MAIL_STATUS_FAILED);
					case Status.Cancelling:
						return Glossary.GetString(Glossary.DLG_MAIL_STATUS_CANCELLING);
					default:
						// None, and any value not listed, gives an empty label.
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// 状態を表す画像
		/// </summary>
		public Image StatusImage
		{
			get
			{
				switch (mailStatus)
				{
					case Status.None:
						return null;
					case Status.Caution1:
						// Each call makes a new bitmap from the system icon.
						return SystemIcons.Warning.ToBitmap();
					case Status.Failed:
					case Status.showFiledDialog:
						return SystemIcons.Error.ToBitmap();
					default:
						// All remaining states, Cancelling and Finished among them, show the
						// information icon.
						return SystemIcons.Information.ToBitmap();
				}
			}
		}

		/// <summary>
		/// 閉じるときは破棄せずに隠します。
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Only a close by the user is cancelled; other reasons, such as Windows shutting down
			// or the owner closing, let the form close.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}
	}
}
