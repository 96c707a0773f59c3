namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// DM のセットアップウィザードの完了のページです。
	/// </summary>
	public class FinishedControlDm : FinishedControl
	{
	}
}
