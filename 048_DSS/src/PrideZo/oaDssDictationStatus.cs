/*
 * Dictation status codes combine a stage bit of 0x100, 0x200 or 0x400 (recording, transcription,
 * voice recognition) with a low state value. For example, 258 = 0x102 is recording finished, and 0
 * is unknown.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaDssDictationStatus")]
  public enum oaDssDictationStatus
  {
    OA_DSS_DICTATION_STATUS_UNKNOWN = 0,
    OA_DSS_DICTATION_STATUS_RECORDING_PENDING = 257,
    OA_DSS_DICTATION_STATUS_RECORDING_FINISHED = 258,
    OA_DSS_DICTATION_STATUS_RECORDING_INTERRUPTED = 260,
    OA_DSS_DICTATION_STATUS_TRANSCRIPTION_PENDING = 513,
    OA_DSS_DICTATION_STATUS_TRANSCRIPTION_FINISHED = 514,
    OA_DSS_DICTATION_STATUS_VOICERECOGNITION_PENDING = 1025,
    OA_DSS_DICTATION_STATUS_VOICERECOGNITION_FINISHED = 1026,
  }
}
