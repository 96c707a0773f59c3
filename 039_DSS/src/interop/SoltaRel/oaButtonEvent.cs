using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// NONE is 0, which is also the default value of the enum.
/// </summary>
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaButtonEvent")]
public enum oaButtonEvent
{
	OA_EVENT_BUTTON_NONE,
	OA_EVENT_BUTTON_PUSH,
	OA_EVENT_BUTTON_RELEASE
}
