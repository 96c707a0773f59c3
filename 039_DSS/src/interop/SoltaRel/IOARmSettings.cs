/*
 * Declares a COM interface, reached through IUnknown, holding a single readable and writable
 * RecMic setting as a uint.
 */
using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A RecMic's settings.
	/// </summary>
	[ComImport]
	[Guid("37135253-F66A-42C7-9CED-39F6091483B0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOARmSettings
	{
		uint Basic_General_ClickLock { get; set; }
	}
}
