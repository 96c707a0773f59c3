/*
 * Sets the download delete condition: 0 turns deletion off, 1 deletes after download, 2 deletes
 * after transcription; the default is 0.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaDownloadDeleteCondition")]
  public enum oaDownloadDeleteCondition
  {
    OA_DELETE_OFF = 0,
    OA_DELETE_AFTER_DOWNLOAD = 1,
    OA_DELETE_AFTER_TRANSCRIPTION = 2,
  }
}
