using System.Runtime.InteropServices;
using System.Security;

namespace interop.SoltaRel
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaDssPriorityStatus")]
  public enum oaDssPriorityStatus
  {
    OA_DSS_PRIORITYSTATUS_UNKNOWN = 0,
    OA_DSS_PRIORITYSTATUS_NORMAL = 1,
    /// <summary>
    /// HIGH is 256, 0x100, not the next value after NORMAL.
    /// </summary>
    OA_DSS_PRIORITYSTATUS_HIGH = 256,
  }
}
