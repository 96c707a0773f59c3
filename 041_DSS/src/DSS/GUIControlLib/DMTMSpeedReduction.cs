/*
 * Button control for values 50 to 200, starting at 100 and moving 10 per click, shown as
 * percentages such as 150%.
 */
namespace DSS.GUIControlLib
{
	/// <summary>
	/// 編集ウィンドウの再生速度（50%～200%、10%刻み）をボタンで調整するコントロールです。
	/// </summary>
	public class DMTMSpeedReduction : DMTMButtonBase
	{
		public DMTMSpeedReduction()
			: base(50, 200, 10, 100)
		{
		}

		protected override string ValueText(int value)
		{
			return string.Format("{0}%", value);
		}
	}
}
