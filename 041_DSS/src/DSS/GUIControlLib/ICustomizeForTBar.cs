namespace DSS.GUIControlLib
{
	/// <summary>
	/// トランスクライブバー（TBar）に載せたときに表示を切り替えるコントロールのインターフェースです。
	/// </summary>
	public interface ICustomizeForTBar
	{
		/// <summary>
		/// トランスクライブバーに載せた表示か
		/// </summary>
		bool TBarMode { get; set; }
	}
}
