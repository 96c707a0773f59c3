/*
 * Modes for file operations: synchronous 0, asynchronous 1 and batch 16, so the values are not a
 * simple run.
 */
using System.Runtime.InteropServices;

namespace PrideZo
{
    [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaProcessingMode")]
    public enum oaProcessingMode
    {
        OA_FILECONTROL_PROCESSING_MODE_SYNC = 0,

        OA_FILECONTROL_PROCESSING_MODE_ASYNC = 1,

        OA_FILECONTROL_PROCESSING_MODE_BATCH = 16,
    }
}
