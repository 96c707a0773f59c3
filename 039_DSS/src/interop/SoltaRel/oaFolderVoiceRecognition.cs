/*
 * Per-folder voice recognition: off 0, on 1, unsupported 250.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaFolderVoiceRecognition
{
	OA_AUTO_VOICERECOGNITION_OFF,
	OA_AUTO_VOICERECOGNITION_ON,
	OA_AUTO_VOICERECOGNITION_UNSUPPORTED = 250
}
