using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A RecMic (a dictation microphone): its audio controls.
	/// </summary>
	[ComImport]
	[Guid("1C25BC06-94FD-41B1-9DB2-B9310847CCD4")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOARmDevice : IOADevice
	{
		oaMicrophoneSensitivity MicrophoneSensitivity { get; set; }
		oaLEDControlMode LEDControlMode { get; set; }
	}
}
