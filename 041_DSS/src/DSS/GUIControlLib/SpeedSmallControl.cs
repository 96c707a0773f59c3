/*
 * Playback speed slider whose value is shown with a percent sign, so 120 reads as 120%.
 */
namespace DSS.GUIControlLib
{
	/// <summary>
	/// 再生速度（50%～200%、10%刻み）を調整するスライダーです。
	/// </summary>
	public class SpeedSmallControl : DMTMSliderBase
	{
		public SpeedSmallControl()
			: base(50, 200, 10, 100)
		{
		}

		protected override string ValueText(int value)
		{
			return string.Format("{0}%", value);
		}
	}
}
