/*
 * Recording format bits, each a distinct power of two from 1 to 0x100, so a set of formats fits in
 * one mask.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaFormats
{
	OA_FORMATS_DSS_LP = 1,
	OA_FORMATS_DSS_SP = 2,
	OA_FORMATS_DSS_QP = 4,
	OA_FORMATS_DSS_ALP = 8,
	OA_FORMATS_DSS_ASP = 0x10,
	OA_FORMATS_WMA = 0x20,
	OA_FORMATS_WMV = 0x40,
	OA_FORMATS_PCM = 0x80,
	OA_FORMATS_MP3 = 0x100
}
