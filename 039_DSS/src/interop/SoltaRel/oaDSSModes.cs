using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// Starts at 1, so the default value 0 is not a named mode.
/// </summary>
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaDSSModes")]
public enum oaDSSModes
{
	OA_DSS_MODES_DSS = 1,
	OA_DSS_MODES_DSS_PRO
}
