/*
 * Holds an option item's name and id, both marshaled as BSTR strings in that order.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace interop.SoltaRel
{
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_OPTIONITEM
  {
    [MarshalAs(UnmanagedType.BStr)]
    public string name;

    [MarshalAs(UnmanagedType.BStr)]
    public string id;
  }
}
