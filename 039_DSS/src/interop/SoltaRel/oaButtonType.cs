/*
 * Button kind codes: push is 0 and slide is 1.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaButtonType
{
	OA_BUTTONTYPE_PUSH,
	OA_BUTTONTYPE_SLIDE
}
