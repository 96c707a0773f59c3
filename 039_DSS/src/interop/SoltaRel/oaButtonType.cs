using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// PUSH is 0, the default value.
/// </summary>
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaButtonType")]
public enum oaButtonType
{
	OA_BUTTONTYPE_PUSH,
	OA_BUTTONTYPE_SLIDE
}
