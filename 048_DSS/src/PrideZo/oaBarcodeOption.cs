/*
 * Sets barcode handling: batch is 0, individual is 1, and 250 is unsupported.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaBarcodeOption")]
  public enum oaBarcodeOption
  {
    OA_BARCODE_BATCH = 0,
    OA_BARCODE_INDIVIDUAL = 1,
    OA_BARCODE_UNSUPPORTED = 250,
  }
}
