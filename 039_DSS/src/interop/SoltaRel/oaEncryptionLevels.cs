using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// Starts at 1; 128 is 1 and 256 is 2, so the values are not key sizes.
/// </summary>
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaEncryptionLevels")]
public enum oaEncryptionLevels
{
	OA_ENCRYPTION_LEVELS_128 = 1,
	OA_ENCRYPTION_LEVELS_256
}
