/*
 * Dim-light delay steps run 0 through 4, from 30 seconds up to always on; the value is an index,
 * not a duration, and 250 is unsupported.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaDimLightTime")]
  public enum oaDimLightTime
  {
    OA_DIMLIGHT_TIME_30SEC = 0,
    OA_DIMLIGHT_TIME_1MIN = 1,
    OA_DIMLIGHT_TIME_2MIN = 2,
    OA_DIMLIGHT_TIME_5MIN = 3,
    OA_DIMLIGHT_TIME_ALWAYS_ON = 4,
    OA_DIMLIGHT_TIME_UNSUPPORTED = 250,
  }
}
