namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// DM のセットアップウィザードの FTP のページです。
	/// </summary>
	public class FtpControlDm : FtpControl
	{
	}
}
