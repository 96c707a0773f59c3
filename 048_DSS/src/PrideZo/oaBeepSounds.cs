/*
 * Beep sound values are distinct bits 1 through 16: OFF and ON take 1 and 2, and the three volume
 * levels take 4, 8 and 16.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaBeepSounds")]
  public enum oaBeepSounds
  {
    OA_BEEPSOUND_OFF = 1,
    OA_BEEPSOUND_ON = 2,
    OA_BEEPSOUND_VOLUME1 = 4,
    OA_BEEPSOUND_VOLUME2 = 8,
    OA_BEEPSOUND_VOLUME3 = 16,
  }
}
