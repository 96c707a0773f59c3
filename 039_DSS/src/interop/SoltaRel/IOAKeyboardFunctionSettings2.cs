using System;

namespace interop.SoltaRel
{
	/// <summary>
	/// The keyboard functions of a foot switch with multimedia keys: a button may send one.
	/// </summary>
	public interface IOAKeyboardFunctionSettings2 : IOAKeyboardFunctionSettings
	{
		void set_MultimediaFunction(oaButtonID buttonId, OA_KEYBOARD_MULTIMEDIA_FUNCTION value);
	}
}
