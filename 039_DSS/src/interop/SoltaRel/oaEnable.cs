using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// A byte setting that is off or on (a folder property's enable flag).
/// </summary>
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaEnable")]
public enum oaEnable
{
	OA_ENABLE_DISABLE = 0,
	OA_ENABLE_ENABLE = 1
}
