using DSS.GUIControlLib.OptionDialog;
using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// フォルダデザインだけを設定する画面です（フォルダメニューから開きます）。
	/// オプション画面のフォルダデザインのカテゴリだけを持ちます。
	/// </summary>
	public class FolderDesignSettingDialog : OptionBaseForm
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FolderDesignSettingDialog(OptionManager objOptionManager)
			: base(objOptionManager, CategoryType.FolderDesign)
		{
		}
	}
}
