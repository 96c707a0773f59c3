using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 処理中に表示しておき、処理が終わると閉じるメッセージ ウィンドウです。
	/// </summary>
	public class MessageDialog : Form
	{
	}
}
