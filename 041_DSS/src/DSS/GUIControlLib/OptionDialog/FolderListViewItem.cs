using System.Windows.Forms;
using DSS.FolderLib;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// フォルダを持つリストの行（振り分け規則の一覧等）：行のフォルダと、そのキー（OptionBaseForm.GetFolderHashkey）
	/// </summary>
	public class FolderListViewItem : ListViewItem
	{
		/// <summary>行のフォルダ</summary>
		public FolderReference Folder { get; set; }

		/// <summary>行のフォルダのキー</summary>
		public string FolderKey { get; set; }
	}
}
