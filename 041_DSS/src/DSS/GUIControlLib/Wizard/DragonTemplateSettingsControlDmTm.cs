namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// DM・TM のセットアップウィザードの音声認識のテンプレートのページです。
	/// </summary>
	public class DragonTemplateSettingsControlDmTm : DragonTemplateSettingsControl
	{
	}
}
