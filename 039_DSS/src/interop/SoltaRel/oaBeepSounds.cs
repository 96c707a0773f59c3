using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// Values are single bits; OFF and ON are separate bits, not 0 and 1.
/// </summary>
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaBeepSounds")]
public enum oaBeepSounds
{
	OA_BEEPSOUND_OFF = 1,
	OA_BEEPSOUND_ON = 2,
	OA_BEEPSOUND_VOLUME1 = 4,
	OA_BEEPSOUND_VOLUME2 = 8,
	OA_BEEPSOUND_VOLUME3 = 0x10
}
