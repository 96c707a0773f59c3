/*
 * Encryption levels map 128 to 1 and 256 to 2, not to the bit counts themselves.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaEncryptionLevels
{
	OA_ENCRYPTION_LEVELS_128 = 1,
	OA_ENCRYPTION_LEVELS_256
}
