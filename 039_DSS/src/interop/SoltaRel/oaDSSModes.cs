/*
 * DSS mode values: DSS is 1 and DSS Pro follows as 2.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaDSSModes
{
	OA_DSS_MODES_DSS = 1,
	OA_DSS_MODES_DSS_PRO
}
