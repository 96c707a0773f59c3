/*
 * Dim-light timeouts from 30 seconds (0) to always on (4), with unsupported at 250.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaDimLightTime
{
	OA_DIMLIGHT_TIME_30SEC,
	OA_DIMLIGHT_TIME_1MIN,
	OA_DIMLIGHT_TIME_2MIN,
	OA_DIMLIGHT_TIME_5MIN,
	OA_DIMLIGHT_TIME_ALWAYS_ON,
	OA_DIMLIGHT_TIME_UNSUPPORTED = 250
}
