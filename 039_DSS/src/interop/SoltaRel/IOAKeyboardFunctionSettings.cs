using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// The keyboard functions of a foot switch in keyboard mode: the shortcut each button sends and
	/// the USB mode it starts in. Transfer writes them to the device.
	/// </summary>
	[ComImport]
	[Guid("5515FB19-A02E-4C1C-877C-3D7D5EB180D8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOAKeyboardFunctionSettings
	{
		[IndexerName("ShortcutFunction")]
		OA_KEYBOARD_SHORTCUT_FUNCTION this[oaButtonID buttonId] { set; }
		oaUSBModes DefaultUSBMode { set; }
		void Transfer();
	}
}
