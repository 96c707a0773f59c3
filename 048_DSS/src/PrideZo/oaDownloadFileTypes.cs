/*
 * Chooses which files download: 1 for all, 2 for finished only; the default 0 names neither.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaDownloadFileTypes")]
  public enum oaDownloadFileTypes
  {
    OA_DOWNLOAD_FILETYPES_ALL = 1,
    OA_DOWNLOAD_FILETYPES_FIHISHED = 2,
  }
}
