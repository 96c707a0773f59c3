/*
 * Cue and review speed runs from 1 (slowest) to 5 (fastest); 250 is unsupported, and the default 0
 * names no member.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaCueReviewSpeed")]
  public enum oaCueReviewSpeed
  {
    OA_CUEREV_SPEED_SLOWEST = 1,
    OA_CUEREV_SPEED_SLOW = 2,
    OA_CUEREV_SPEED_STANDARD = 3,
    OA_CUEREV_SPEED_FAST = 4,
    OA_CUEREV_SPEED_FASTEST = 5,
    OA_CUEREV_SPEED_UNSUPPORTED = 250,
  }
}
