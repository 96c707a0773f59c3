/*
 * Device folders A through G map to 1 through 7, so each value is the letter's zero-based position
 * plus one; for example, D is 4.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaDeviceFolder")]
  public enum oaDeviceFolder
  {
    OA_DEVICE_FOLDER_A = 1,
    OA_DEVICE_FOLDER_B = 2,
    OA_DEVICE_FOLDER_C = 3,
    OA_DEVICE_FOLDER_D = 4,
    OA_DEVICE_FOLDER_E = 5,
    OA_DEVICE_FOLDER_F = 6,
    OA_DEVICE_FOLDER_G = 7,
  }
}
