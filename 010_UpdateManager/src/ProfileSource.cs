/*
 * The order of the values sets their numbers, 0 to 4.
 */
namespace UpdateManager
{
	/// <summary>
	/// 共有プロファイルの取得元アプリケーション
	/// </summary>
	public enum ProfileSource
	{
		DSSPlayerProDM,
		DSSPlayerProTM,
		DSSPlayerStdDM,
		DSSPlayerStdTM,
		DeviceCustomizationProgram,
	}
}
