using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// Values count up from 0; 250 marks an unsupported setting.
/// </summary>
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaBrightness")]
public enum oaBrightness
{
	OA_BRIGHTNESS_DARKEST,
	OA_BRIGHTNESS_STANDARD,
	OA_BRIGHTNESS_BRIGHTEST,
	OA_BRIGHTNESS_UNSUPPORTED = 250
}
