/*
 * Operation codes reported with file control errors; delete-locked-file is 256, apart from the
 * consecutive codes 1 to 7.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
    public enum oaOperationCode
    {
        OA_OPERATION_CONVERT = 1,

        OA_OPERATION_CONVERTANDSEPARATEVERBALCOMMENT = 2,

        OA_OPERATION_COPY = 3,

        OA_OPERATION_MOVE = 4,

        OA_OPERATION_RENAME = 5,

        OA_OPERATION_DELETE = 6,

        OA_OPERATION_DOWNLOAD = 7,

        OA_OPERATION_DELETELOCKEDFILE = 256,
    }
}
