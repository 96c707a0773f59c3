using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// A byte setting that is off or on (a folder property's enable flag).
/// </summary>
public enum oaEnable
{
	OA_ENABLE_DISABLE = 0,
	OA_ENABLE_ENABLE = 1
}
