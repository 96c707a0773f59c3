/*
 * Brightness levels 0 to 2, with an unsupported marker at 250.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaBrightness
{
	OA_BRIGHTNESS_DARKEST,
	OA_BRIGHTNESS_STANDARD,
	OA_BRIGHTNESS_BRIGHTEST,
	OA_BRIGHTNESS_UNSUPPORTED = 250
}
