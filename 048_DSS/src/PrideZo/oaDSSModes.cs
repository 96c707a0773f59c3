/*
 * Selects DSS (1) or DSS Pro (2); the default value 0 names neither mode.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaDSSModes")]
  public enum oaDSSModes
  {
    OA_DSS_MODES_DSS = 1,
    OA_DSS_MODES_DSS_PRO = 2,
  }
}
