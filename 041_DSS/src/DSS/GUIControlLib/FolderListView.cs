namespace DSS.GUIControlLib
{
	/// <summary>
	/// フォルダツリー・フォルダ一覧の表示文字列の ID です。
	/// </summary>
	public static class FolderListView
	{
		/// <summary>
		/// フォルダツリーのタイトルとツールボタンの文字列
		/// </summary>
		public enum TreeStyleDisp
		{
			DictationTree = 961000,
			TT_NewFolder = 961001,
			TT_AddFolder = 961002,
			TT_RemoveFolder = 961003,
			TT_RenameFolder = 961004,
			TT_AutoHide = 961005,
		}

		/// <summary>
		/// フォルダ一覧のツールボタン・メニューの文字列
		/// </summary>
		public enum FolderListViewDisp
		{
			TT_FolderSetting = 962000,
			TT_Rename = 962001,
		}
	}
}
