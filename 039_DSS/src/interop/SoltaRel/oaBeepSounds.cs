/*
 * Beep setting bits: off, on and three volume levels, each its own power of two.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaBeepSounds
{
	OA_BEEPSOUND_OFF = 1,
	OA_BEEPSOUND_ON = 2,
	OA_BEEPSOUND_VOLUME1 = 4,
	OA_BEEPSOUND_VOLUME2 = 8,
	OA_BEEPSOUND_VOLUME3 = 0x10
}
