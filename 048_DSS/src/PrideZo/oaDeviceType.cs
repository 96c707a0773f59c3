/*
 * Device types are bit values: ALL = 7 combines DVR, RM and FS (1|2|4), and ALL_EX = 55 adds
 * GENERAL 16 and MEDIA 32.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaDeviceType")]
  public enum oaDeviceType
  {
    OA_DEVICE_DVR = 1,
    OA_DEVICE_RM = 2,
    OA_DEVICE_FS = 4,
    OA_DEVICE_ALL = 7,
    OA_DEVICE_GENERAL = 16,
    OA_DEVICE_MEDIA = 32,
    OA_DEVICE_ALL_EX = 55,
  }
}
