using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// FIHISHED is spelled as the member name has it; its value is 2.
/// </summary>
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaDownloadFileTypes")]
public enum oaDownloadFileTypes
{
	OA_DOWNLOAD_FILETYPES_ALL = 1,
	OA_DOWNLOAD_FILETYPES_FIHISHED
}
