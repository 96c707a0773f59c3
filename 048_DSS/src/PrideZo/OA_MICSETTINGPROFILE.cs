/*
 * Groups a microphone profile: directivity and noise-cancel enums, each four bytes as int-backed
 * enums, then a 16-bit autoGain value with no padding.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_MICSETTINGPROFILE")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_MICSETTINGPROFILE
  {
    public oaMicSettingDirectivity directivity;

    public oaMicSettingNoiseCancel noiseCancel;

    public short autoGain;
  }
}
