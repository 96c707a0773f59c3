/*
 * Foot pedal operations start at 30: short press is 30 and continuous press is 31.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaFootPedalOperation
{
	OA_FOOTPEDAL_OPERATION_SHORT_PRESS = 30,
	OA_FOOTPEDAL_OPERATION_CONTINUOUS_PRESS
}
