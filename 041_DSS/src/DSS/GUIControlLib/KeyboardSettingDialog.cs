/*
 * Settings dialog fixed to the keyboard page. Esc maps to the inherited cancel button, and Title
 * reads the keyboard-setting text from the glossary with its access key removed.
 */
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// キーボード設定の画面（ツール → キーボード設定）です。キーボード設定のページで開きます。
	/// </summary>
	public class KeyboardSettingDialog : SettingDialogBase
	{
		public KeyboardSettingDialog(OptionManagement.OptionManager objOptionManager)
			: base(objOptionManager)
		{
			this.CancelButton = btnCancel;
			// 最初のページはフォームの読み込み時に決まるので、その前に設定する
			this.SettingTypeKind = SettingDialogBase.SettingType.KeyboardSetting;
		}

		public override string Title
		{
			get
			{
				return Glossary.GetStringTrimAccesskey((int)Glossary.ID.KEYBOARD_SETTING_TITLE);
			}
		}
	}
}
