/*
 * Priority status is 0 for unknown, 1 for normal and 256 (0x100) for high.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace interop.SoltaRel
{
  public enum oaDssPriorityStatus
  {
    OA_DSS_PRIORITYSTATUS_UNKNOWN = 0,
    OA_DSS_PRIORITYSTATUS_NORMAL = 1,
    OA_DSS_PRIORITYSTATUS_HIGH = 256,
  }
}
