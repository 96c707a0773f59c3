namespace DSS.GUIControlLib
{
	/// <summary>
	/// ホットキーの設定値（キーコードに修飾キーのビットを足した値）の修飾キーのビットです。
	/// </summary>
	public enum KeyData : uint
	{
		/// <summary>Shift</summary>
		KEY_SHIFT = 0x00010000,
		/// <summary>Ctrl</summary>
		KEY_CONTROL = 0x00020000,
		/// <summary>Alt</summary>
		KEY_ALT = 0x00040000,
	}
}
