/*
 * Delete-after-download settings: off 0, after download 1, after transcription 2.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaDownloadDeleteCondition
{
	OA_DELETE_OFF,
	OA_DELETE_AFTER_DOWNLOAD,
	OA_DELETE_AFTER_TRANSCRIPTION
}
