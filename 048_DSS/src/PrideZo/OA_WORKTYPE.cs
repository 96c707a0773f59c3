/*
 * Defines a work type: a BSTR id, a barcode option, and a fixed inline block of OA_DVROPTIONITEM
 * entries.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_WORKTYPE")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_WORKTYPE
  {
    [MarshalAs(UnmanagedType.BStr)]
    public string id;

    public oaBarcodeOption barcodeOption;

    /// <summary>
    /// SizeConst = 10 reserves exactly ten inline OA_DVROPTIONITEM slots in the native layout.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10, ArraySubType = (UnmanagedType)80)]
    public OA_DVROPTIONITEM[] optionItem;
  }
}
