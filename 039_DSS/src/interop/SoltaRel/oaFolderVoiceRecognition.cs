using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// Values count up from 0; 250 marks an unsupported setting.
/// </summary>
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaFolderVoiceRecognition")]
public enum oaFolderVoiceRecognition
{
	OA_AUTO_VOICERECOGNITION_OFF,
	OA_AUTO_VOICERECOGNITION_ON,
	OA_AUTO_VOICERECOGNITION_UNSUPPORTED = 250
}
