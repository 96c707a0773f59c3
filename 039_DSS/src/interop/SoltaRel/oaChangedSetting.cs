/*
 * Changed-setting bits from 1 to 0x20, one bit per setting, so they can be combined in a mask.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaChangedSetting
{
	OA_CHANGED_BUTTONCUSTOMIZE = 1,
	OA_CHANGED_USERID = 2,
	OA_CAHNGED_SIO = 4,
	OA_CAHNGED_AUTHORLIST = 8,
	OA_CAHNGED_ACTIVEMEDIA = 0x10,
	OA_CAHNGED_FOLDERPROPERTY = 0x20
}
