/*
 * Barcode modes: batch 0, individual 1, and unsupported set apart at 250.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaBarcodeOption
{
	OA_BARCODE_BATCH,
	OA_BARCODE_INDIVIDUAL,
	OA_BARCODE_UNSUPPORTED = 250
}
