/*
 * Button event codes: none 0, push 1, release 2.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaButtonEvent
{
	OA_EVENT_BUTTON_NONE,
	OA_EVENT_BUTTON_PUSH,
	OA_EVENT_BUTTON_RELEASE
}
