/*
 * Download file selection: ALL is 1 and the second value follows as 2.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaDownloadFileTypes
{
	OA_DOWNLOAD_FILETYPES_ALL = 1,
	OA_DOWNLOAD_FILETYPES_FIHISHED
}
