/*
 * Beep event bits, each a distinct power of two from 1 to 0x20, so several can be OR-ed into one
 * mask.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaBeepEvents
{
	OA_BEEPEVENTS_ERROR = 1,
	OA_BEEPEVENTS_PRE_END = 2,
	OA_BEEPEVENTS_BUTTON_OPERATION = 4,
	OA_BEEPEVENTS_TIME_NOTIFICATION = 8,
	OA_BEEPEVENTS_NOTIFICATION = 0x10,
	OA_BEEPEVENTS_RECORDING_START_STOP = 0x20
}
