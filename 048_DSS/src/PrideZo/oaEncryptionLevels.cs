/*
 * Encryption level 1 selects 128 and 2 selects 256; the default 0 matches no level.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaEncryptionLevels")]
  public enum oaEncryptionLevels
  {
    OA_ENCRYPTION_LEVELS_128 = 1,
    OA_ENCRYPTION_LEVELS_256 = 2,
  }
}
