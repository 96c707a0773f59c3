/*
 * Picks the GUI font family name from the current language setting.
 */
using System.Windows.Forms;

namespace SOLLATRA.CommonGUILib
{
	/// <summary>
	/// Utility クラスは、一連のスタティック メソッドを提供します。
	/// </summary>
	internal class Utility
	{
		public static string GetFont()
		{
			string res_font = "Arial";

			// Only an exact "JPN" switches fonts; any other value keeps Arial.
			if(GUIResourceLib.Glossary.NowLnag == "JPN")
			{
				res_font = "MS UI Gothic";
			}
			return res_font;
		}
	}
}
