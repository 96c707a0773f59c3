/*
 * Button control for -100 to 100 in steps of 10, starting at 0.
 */
namespace DSS.GUIControlLib
{
	/// <summary>
	/// 編集ウィンドウの音質（-100～+100、10刻み）をボタンで調整するコントロールです。
	/// </summary>
	public class DMTMToneReduction : DMTMButtonBase
	{
		public DMTMToneReduction()
			: base(-100, 100, 10, 0)
		{
		}

		protected override string ValueText(int value)
		{
			// Positive values get a plus sign: 30 shows as +30.
			return (value > 0) ? "+" + value : value.ToString();
		}
	}
}
