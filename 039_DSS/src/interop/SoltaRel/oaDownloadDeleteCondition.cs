using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// OFF is 0, the default value.
/// </summary>
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaDownloadDeleteCondition")]
public enum oaDownloadDeleteCondition
{
	OA_DELETE_OFF,
	OA_DELETE_AFTER_DOWNLOAD,
	OA_DELETE_AFTER_TRANSCRIPTION
}
