/*
 * Slider from 0 to 100 in steps of 1, starting at 100.
 */
namespace DSS.GUIControlLib
{
	/// <summary>
	/// 編集ウィンドウの音量（0～100、1刻み）を調整するスライダーです。
	/// </summary>
	public class DMTMVolumeReduction : DMTMSliderBase
	{
		public DMTMVolumeReduction()
			: base(0, 100, 1, 100)
		{
		}
	}
}
