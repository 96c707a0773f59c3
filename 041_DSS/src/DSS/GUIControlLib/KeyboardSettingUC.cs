/*
 * Settings view with a single page. The constructor hides the tree and moves the page panel into
 * its place. The keyboard detail page is built only the first time ChangeSubCategory asks for it,
 * and the base class then shows it.
 */
using System.Windows.Forms;

using DSS.GUIResourceLib;
using DSS.GUIControlLib.OptionDialog;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// キーボード設定の画面です（ツール → キーボード設定）。キーボードの詳細設定ページだけを表示します。
	/// </summary>
	public class KeyboardSettingUC : SettingUC
	{
		/// <summary>サブカテゴリ</summary>
		public enum SubCategoryType
		{
			Keyboard,
		}

		private UserSettingsKeyboardDetailUC _ucKeyboard;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public KeyboardSettingUC()
		{
			CreateSubCategoryHash();
			// ページが 1 つなのでツリーは出さずにページを広げる
			grpTreeView.Visible = false;
			trvSubCategory.Visible = false;
			pnlSubCategory.Location = grpTreeView.Location;
			pnlSubCategory.Width += pnlSubCategory.Left - grpTreeView.Left;
			_strDefaultSubCategory = SubCategoryType.Keyboard.ToString();
		}

		protected override void CreateSubCategoryHash()
		{
			_hstSubCategory.Clear();
			// _ucKeyboard is still null when the constructor calls this, so the entry starts empty
			// and is filled when the page is first shown.
			_hstSubCategory.Add(SubCategoryType.Keyboard.ToString(), _ucKeyboard);
			base.CreateSubCategoryHash();
		}

		/// <summary>キーボードのページを表示します</summary>
		public override void SetEachProfileSettings()
		{
			ChangeSubCategory(SubCategoryType.Keyboard.ToString());
		}

		public override void ChangeSubCategory(string strSubCtg)
		{
			// Any other name returns without reaching the base class.
			if (strSubCtg != SubCategoryType.Keyboard.ToString())
				return;

			if (_hstSubCategory[strSubCtg] == null)
			{
				_ucKeyboard = new UserSettingsKeyboardDetailUC();
				_hstSubCategory[strSubCtg] = _ucKeyboard;
				_ucKeyboard.CacheOptionManager = CacheOptionManager;
				_ucKeyboard.CheckApply += new CheckEventHandler(OnCheckApply);
				_ucKeyboard.OptionEdited += new SimpleEventHandler(OnOptionEdited);
				// The option manager, handlers and profile are all set before
				// CallSetEachProfileSettings, so the page loads its values from them.
				_ucKeyboard.Profile = Profile;
				_ucKeyboard.ProfileName = ProfileName;
				_ucKeyboard.CallSetEachProfileSettings();
				pnlSubCategory.Controls.Add(_ucKeyboard);
			}
			base.ChangeSubCategory(strSubCtg);
		}
	}
}
