using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// Starts at 30, so CONTINUOUS_PRESS is 31.
/// </summary>
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaFootPedalOperation")]
public enum oaFootPedalOperation
{
	OA_FOOTPEDAL_OPERATION_SHORT_PRESS = 30,
	OA_FOOTPEDAL_OPERATION_CONTINUOUS_PRESS
}
