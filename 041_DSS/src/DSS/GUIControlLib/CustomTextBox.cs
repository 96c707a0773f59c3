/*
 * Text box that filters what can be entered: forbidden characters are dropped at key press, and
 * any text change, including a paste, is cleaned again and cut to fit a byte limit. A cleaned
 * change rewrites Text, which re-enters OnTextChanged, and only the unchanged pass raises the
 * public event.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 入力を制限するテキストボックスです。EnableForbiddenWord のときは禁止文字を受け付けず、
	/// EnableLimitByte のときは MaxLength を文字数ではなくバイト数（既定のエンコーディング）で数えます。
	/// </summary>
	public class CustomTextBox : TextBox
	{
		/// <summary>禁止文字</summary>
		private const string cFORBIDDEN_CHARS = "\\/:*?\"<>|";

		private bool enableForbiddenWord;
		private bool enableLimitByte;

		/// <summary>禁止文字を受け付けないかどうか</summary>
		public bool EnableForbiddenWord
		{
			get { return enableForbiddenWord; }
			set { enableForbiddenWord = value; }
		}

		/// <summary>最大長をバイト数で数えるかどうか</summary>
		public bool EnableLimitByte
		{
			get { return enableLimitByte; }
			set { enableLimitByte = value; }
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (enableForbiddenWord && cFORBIDDEN_CHARS.IndexOf(e.KeyChar) >= 0)
			{
				e.Handled = true;
				return;
			}
			base.OnKeyPress(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			string text = this.Text;
			if (enableForbiddenWord)
			{
				StringBuilder sb = new StringBuilder();
				foreach (char c in text)
				{
					if (cFORBIDDEN_CHARS.IndexOf(c) < 0)
						sb.Append(c);
				}
				text = sb.ToString();
			}
			if (enableLimitByte && this.MaxLength > 0)
			{
				Encoding encoding = Encoding.Default;
				// Drops one character from the end at a time until the text fits; if each
				// character takes two bytes in the default encoding, MaxLength 4 cuts three such
				// characters to two.
				while (text.Length > 0 && encoding.GetByteCount(text) > this.MaxLength)
				{
					text = text.Substring(0, text.Length - 1);
				}
			}
			if (text != this.Text)
			{
				// 変更後にもう一度 TextChanged が来る
				int selection = Math.Min(this.SelectionStart, text.Length);
				this.Text = text;
				this.SelectionStart = selection;
				return;
			}
			base.OnTextChanged(e);
		}
	}
}
