/*
 * Describes one option item: two BSTR strings, a 16-bit itemInput value, an initial-value enum,
 * and start and end positions stored as bytes, so each position is limited to 0–255.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_DVROPTIONITEM")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_DVROPTIONITEM
  {
    [MarshalAs(UnmanagedType.BStr)]
    public string label;

    public short itemInput;

    [MarshalAs(UnmanagedType.BStr)]
    public string defaultValue;

    public oaOptionItemInitialValue initailValue;

    public byte startPos;

    public byte endPos;
  }
}
