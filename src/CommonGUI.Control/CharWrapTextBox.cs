/*
 * Makes the text box multi-line, wrapping long lines and letting Enter insert a line break.
 */
using System.Windows.Forms;

namespace CommonGUI.Control
{
	/// <summary>
	/// 文字単位で折り返す複数行テキストボックスです（デバイスの表示のように、行の幅で文字列を折り返します）。
	/// </summary>
	public class CharWrapTextBox : TextBox
	{
		public CharWrapTextBox()
		{
			this.Multiline = true;
			this.WordWrap = true;
			this.AcceptsReturn = true;
		}
	}
}
