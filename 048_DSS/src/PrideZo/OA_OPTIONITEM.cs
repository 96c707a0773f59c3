using System.Runtime.InteropServices;
using System.Security;

namespace interop.SoltaRel
{
  /// <summary>
  /// A name and id pair, each marshaled as its own BSTR.
  /// </summary>
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_OPTIONITEM")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_OPTIONITEM
  {
    [MarshalAs(UnmanagedType.BStr)]
    public string name;

    [MarshalAs(UnmanagedType.BStr)]
    public string id;
  }
}
