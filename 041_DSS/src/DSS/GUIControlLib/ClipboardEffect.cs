namespace DSS.GUIControlLib
{
	/// <summary>
	/// クリップボードのファイルが、コピーされたものか切り取られたものか
	/// </summary>
	public enum ClipboardEffect
	{
		/// <summary>ファイルがない</summary>
		none,
		/// <summary>コピー</summary>
		copy,
		/// <summary>切り取り（移動）</summary>
		move
	}
}
