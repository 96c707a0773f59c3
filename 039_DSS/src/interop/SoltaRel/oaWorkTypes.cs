using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// The work type assigned to a folder (OA_FOLDERPROPERTY.assignedWorktype): 0 is none, A to D are
/// 1 to 4, which SystemInformationSinceVer3 reads as its own value plus one.
/// </summary>
public enum oaWorkTypes
{
	OA_WORKTYPE_A = 1,
	OA_WORKTYPE_B = 2,
	OA_WORKTYPE_C = 3,
	OA_WORKTYPE_D = 4
}
