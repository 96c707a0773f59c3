/*
 * Tone slider whose text marks positive values with a plus sign: 30 reads +30, 0 reads 0, and -30
 * reads -30.
 */
namespace DSS.GUIControlLib
{
	/// <summary>
	/// 音質（-100～+100、10刻み）を調整するスライダーです。
	/// </summary>
	public class ToneSmallControl : DMTMSliderBase
	{
		public ToneSmallControl()
			: base(-100, 100, 10, 0)
		{
		}

		protected override string ValueText(int value)
		{
			return (value > 0) ? "+" + value : value.ToString();
		}
	}
}
