/*
 * Declares the callback type for a recorder button notification.
 */
using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	public delegate void IOAButtonEvent_OnButtonNotifyEventHandler(oaButtonID buttonID, oaFunctionID functionID, oaButtonEvent buttonEvent);
}
