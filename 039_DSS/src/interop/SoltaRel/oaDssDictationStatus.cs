using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// The high byte encodes the stage (0x100 recording, 0x200 transcription, 0x400 voice recognition),
/// and the low bits give the state within it.
/// </summary>
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaDssDictationStatus")]
public enum oaDssDictationStatus
{
	OA_DSS_DICTATION_STATUS_UNKNOWN = 0,
	OA_DSS_DICTATION_STATUS_RECORDING_PENDING = 257,
	OA_DSS_DICTATION_STATUS_RECORDING_FINISHED = 258,
	OA_DSS_DICTATION_STATUS_RECORDING_INTERRUPTED = 260,
	OA_DSS_DICTATION_STATUS_TRANSCRIPTION_PENDING = 513,
	OA_DSS_DICTATION_STATUS_TRANSCRIPTION_FINISHED = 514,
	OA_DSS_DICTATION_STATUS_VOICERECOGNITION_PENDING = 1025,
	OA_DSS_DICTATION_STATUS_VOICERECOGNITION_FINISHED = 1026
}
