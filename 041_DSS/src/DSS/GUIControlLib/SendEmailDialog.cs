/*
 * Collects the recipients, subject and body for a mail of the selected items. Text typed into the
 * To, Cc and Bcc boxes becomes address lists only when OK is clicked: each box is split on ';',
 * blank entries are dropped and the rest are trimmed. Until then the address list properties hold
 * whatever the caller set, and the Disp properties format those lists back into text joined with
 * '; '. Callers fill the boxes through ToData, CCData and BCCData and read the lists after
 * ShowDialog returns OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Glossary = DSS.GUIResourceLib.Glossary;
using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 選択したディクテーション・文書をメールで送るための宛先（To/Cc/Bcc）、件名、本文を入力するダイアログです。
	/// 宛先は「名前(アドレス)」又はアドレスを ; で区切って入力します。
	/// </summary>
	public class SendEmailDialog : Form
	{
		/// <summary>
		/// The same separator is used for splitting input and for joining display text.
		/// </summary>
		private const char cSEPARATOR = ';';

		private readonly ListView itemListView = new ListView();
		private readonly TextBox toTextBox = new TextBox();
		private readonly TextBox ccTextBox = new TextBox();
		private readonly TextBox bccTextBox = new TextBox();
		private readonly TextBox subjectTextBox = new TextBox();
		private readonly TextBox noteTextBox = new TextBox();
		private EMailAddressList toAddressList = new EMailAddressList();
		private EMailAddressList ccAddressList = new EMailAddressList();
		private EMailAddressList bccAddressList = new EMailAddressList();

		public SendEmailDialog()
		{
			Text = Glossary.GetString(Glossary.DLG_SEND_EMAIL_TITLE);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(420, 390);

			itemListView.View = View.List;
			itemListView.SetBounds(12, 12, 396, 70);
			Controls.Add(itemListView);
			// Rows start below the item list and step down by 30: To at 92, Cc at 122, Bcc at 152,
			// Subject at 182, and the body at 212.
			int y = 92;
			foreach (KeyValuePair<int, TextBox> row in new KeyValuePair<int, TextBox>[] {
				new KeyValuePair<int, TextBox>(Glossary.DLG_MAIL_TO, toTextBox),
				new KeyValuePair<int, TextBox>(Glossary.DLG_MAIL_CC, ccTextBox),
				new KeyValuePair<int, TextBox>(Glossary.DLG_MAIL_BCC, bccTextBox),
				new KeyValuePair<int, TextBox>(Glossary.DLG_MAIL_SUBJECT, subjectTextBox) })
			{
				Label label = new Label();
				label.Text = Glossary.GetString(row.Key);
				// Each label sits 3 pixels lower than its box so its text lines up with the box's
				// text.
				label.SetBounds(12, y + 3, 80, 20);
				row.Value.SetBounds(98, y, 310, 22);
				Controls.Add(label);
				Controls.Add(row.Value);
				y += 30;
			}
			Label noteLabel = new Label();
			noteLabel.Text = Glossary.GetString(Glossary.DLG_MAIL_BODY);
			noteLabel.SetBounds(12, y + 3, 80, 20);
			noteTextBox.Multiline = true;
			noteTextBox.ScrollBars = ScrollBars.Vertical;
			noteTextBox.SetBounds(98, y, 310, 80);
			Button okButton = new Button();
			okButton.Text = Glossary.GetString(1001);
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(237, 352, 80, 26);
			// The handler runs before the modal dialog actually closes on the button's
			// DialogResult. Cancel never parses, so the lists stay as the caller set them.
			okButton.Click += delegate
			{
				toAddressList = Parse(toTextBox.Text);
				ccAddressList = Parse(ccTextBox.Text);
				bccAddressList = Parse(bccTextBox.Text);
			};
			Button cancelButton = new Button();
			cancelButton.Text = Glossary.GetString(1002);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(328, 352, 80, 26);
			Controls.AddRange(new Control[] { noteLabel, noteTextBox, okButton, cancelButton });
			CancelButton = cancelButton;
		}

		/// <summary>アドレス帳</summary>
		public ArrayList AddressList { get; set; }

		/// <summary>プロファイルのプロトコル</summary>
		public Protocol MailProtocol { get; set; }

		/// <summary>送信に使うプロファイル</summary>
		public CfgMfEmailProfile EmailProfile { get; set; }

		/// <summary>送信するアイテムの一覧を表示するかどうか</summary>
		public bool EnableListView
		{
			// This reads the list view's Visible, which is false while the dialog itself is not
			// shown.
			get { return itemListView.Visible; }
			set { itemListView.Visible = value; }
		}

		/// <summary>送信するアイテムのアイコン</summary>
		public ImageList ImageList
		{
			get { return itemListView.SmallImageList; }
			set { itemListView.SmallImageList = value; }
		}

		/// <summary>
		/// 送信するアイテムを設定します。
		/// </summary>
		public void SetSendItem(ListViewItem[] items)
		{
			// Clearing first makes repeated calls replace the items rather than add to them.
			itemListView.Items.Clear();
			itemListView.Items.AddRange(items);
		}

		/// <summary>To の宛先</summary>
		public EMailAddressList ToAddressList
		{
			get { return toAddressList; }
			// Null is replaced by an empty list, so Format never receives null.
			set { toAddressList = value ?? new EMailAddressList(); }
		}

		/// <summary>Cc の宛先</summary>
		public EMailAddressList CCAddressList
		{
			get { return ccAddressList; }
			set { ccAddressList = value ?? new EMailAddressList(); }
		}

		/// <summary>Bcc の宛先</summary>
		public EMailAddressList BCCAddressList
		{
			get { return bccAddressList; }
			set { bccAddressList = value ?? new EMailAddressList(); }
		}

		/// <summary>To の宛先の表示文字列</summary>
		public string ToAddressDisp
		{
			get { return Format(toAddressList); }
		}

		/// <summary>Cc の宛先の表示文字列</summary>
		public string CCAddressDisp
		{
			get { return Format(ccAddressList); }
		}

		/// <summary>Bcc の宛先の表示文字列</summary>
		public string BCCAddressDisp
		{
			get { return Format(bccAddressList); }
		}

		/// <summary>To の入力欄</summary>
		public string ToData
		{
			get { return toTextBox.Text; }
			set { toTextBox.Text = value; }
		}

		/// <summary>Cc の入力欄</summary>
		public string CCData
		{
			get { return ccTextBox.Text; }
			set { ccTextBox.Text = value; }
		}

		/// <summary>Bcc の入力欄</summary>
		public string BCCData
		{
			get { return bccTextBox.Text; }
			set { bccTextBox.Text = value; }
		}

		/// <summary>件名</summary>
		public string Subject
		{
			get { return subjectTextBox.Text; }
			set { subjectTextBox.Text = value; }
		}

		/// <summary>本文</summary>
		public string Note
		{
			get { return noteTextBox.Text; }
			set { noteTextBox.Text = value; }
		}

		private static string Format(EMailAddressList list)
		{
			List<string> addresses = new List<string>();
			// Each entry contributes the text of its Get().
			foreach (EMailAddress address in list)
			{
				addresses.Add(address.Get());
			}
			// Two entries give "first; second", and an empty list gives an empty string.
			return string.Join(cSEPARATOR + " ", addresses.ToArray());
		}

		private static EMailAddressList Parse(string text)
		{
			List<string> addresses = new List<string>();
			// Text such as " x ; ;y" yields x and y, and an empty box yields an empty list.
			foreach (string address in text.Split(cSEPARATOR))
			{
				if (address.Trim().Length > 0)
				{
					addresses.Add(address.Trim());
				}
			}
			return new EMailAddressList(addresses);
		}
	}
}
