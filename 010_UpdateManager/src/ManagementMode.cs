namespace UpdateManager
{
	/// <summary>
	/// 設定の管理方式 (HKLM\SOFTWARE\Minoza\ODMSR8\Install の ConfigManagementMode の値)
	/// </summary>
	public enum ManagementMode
	{
		IndividualSettings = 0,
		AllUserSettings = 1,
		SCP = 20,
	}
}
