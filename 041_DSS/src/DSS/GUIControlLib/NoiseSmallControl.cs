/*
 * A slider whose behaviour comes entirely from DMTMSliderBase, built with 0, 3, 1 and 0.
 */
namespace DSS.GUIControlLib
{
	/// <summary>
	/// ノイズキャンセルのレベル（0：なし～3）を調整するスライダーです。
	/// </summary>
	public class NoiseSmallControl : DMTMSliderBase
	{
		public NoiseSmallControl()
			: base(0, 3, 1, 0)
		{
		}
	}
}
