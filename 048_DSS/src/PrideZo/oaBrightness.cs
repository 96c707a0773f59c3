/*
 * Brightness runs from 0 (darkest) to 2 (brightest); 250 is unsupported and lies outside that
 * range.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaBrightness")]
  public enum oaBrightness
  {
    OA_BRIGHTNESS_DARKEST = 0,
    OA_BRIGHTNESS_STANDARD = 1,
    OA_BRIGHTNESS_BRIGHTEST = 2,
    OA_BRIGHTNESS_UNSUPPORTED = 250,
  }
}
