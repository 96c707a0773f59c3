/*
 * Date orders: YMD 0, MDY 1, DMY 2, with unsupported at 250.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaDateFormat
{
	OA_DATEFORMAT_YMD,
	OA_DATEFORMAT_MDY,
	OA_DATEFORMAT_DMY,
	OA_DATEFORMAT_UNSUPPORTED = 250
}
