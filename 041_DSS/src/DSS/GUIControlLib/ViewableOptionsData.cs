/*
 * Tells the GUI which option categories to show, reading the viewable-options settings from the
 * UtilDataManager singleton on every property read. A category is shown when its flag is 1, and
 * also when the manager or its settings are absent.
 */
using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// オプション設定のうち、表示できるカテゴリ（管理設定の ViewableOptions：1 は表示）
	/// </summary>
	public static class ViewableOptionsData
	{
		/// <summary>フォルダデザインを表示するかどうか</summary>
		public static bool IsDisplayFolderDesign
		{
			// Any other value, such as 0 or 2, hides the category.
			get { CfgMnViewableOptions options = GetOptions(); return options == null || options.uiViewableOptionsFolderDesign == 1; }
		}

		/// <summary>ワークフローを表示するかどうか</summary>
		public static bool IsDisplayWorkflow
		{
			get { CfgMnViewableOptions options = GetOptions(); return options == null || options.uiViewableOptionsWorkflow == 1; }
		}

		/// <summary>E-mail/FTP を表示するかどうか</summary>
		public static bool IsDisplayEmailFtp
		{
			get { CfgMnViewableOptions options = GetOptions(); return options == null || options.uiViewableOptionsEmailFTP == 1; }
		}

		private static CfgMnViewableOptions GetOptions()
		{
			UtilDataManager manager = UtilDataManager.GetInstance();
			return (manager != null) ? manager.CfgMnViewableOptions : null;
		}
	}
}
