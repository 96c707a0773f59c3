/*
 * Declares the callback type for a notification that a recorder setting changed.
 */
using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	public delegate void IOAButtonEvent_OnDeviceSettingsChangeNotifyEventHandler(oaChangedSetting changedSetting, uint param);
}
