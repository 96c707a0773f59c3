/*
 * Chooses whether a download covers all files (1) or only finished ones (2).
 */
using System.Runtime.InteropServices;

namespace PrideZo
{
    [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaDownloadFileTypes")]
    public enum oaDownloadFileTypes
    {
        OA_DOWNLOAD_FILETYPES_ALL = 1,

        OA_DOWNLOAD_FILETYPES_FIHISHED = 2,
    }
}
