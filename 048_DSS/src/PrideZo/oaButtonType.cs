/*
 * Sets the button type: 0 is push and 1 is slide, so default(oaButtonType) is push.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaButtonType")]
  public enum oaButtonType
  {
    OA_BUTTONTYPE_PUSH = 0,
    OA_BUTTONTYPE_SLIDE = 1,
  }
}
