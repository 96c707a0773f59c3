/*
 * Cue/review speeds numbered 1 (slowest) through 5 (fastest), with 250 marking unsupported.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaCueReviewSpeed
{
	OA_CUEREV_SPEED_SLOWEST = 1,
	OA_CUEREV_SPEED_SLOW,
	OA_CUEREV_SPEED_STANDARD,
	OA_CUEREV_SPEED_FAST,
	OA_CUEREV_SPEED_FASTEST,
	OA_CUEREV_SPEED_UNSUPPORTED = 250
}
