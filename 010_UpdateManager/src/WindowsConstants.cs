namespace UpdateManager
{
	/// <summary>
	/// Windows のウィンドウスタイル
	/// </summary>
	internal static class WindowsConstants
	{
		public const uint WS_POPUP = 0x80000000;
	}
}
