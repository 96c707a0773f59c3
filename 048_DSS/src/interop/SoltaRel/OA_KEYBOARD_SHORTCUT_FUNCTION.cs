/*
 * Describes a keyboard shortcut: output method and modifier, then a fixed block of 32-bit key
 * codes stored inline.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace interop.SoltaRel
{
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_KEYBOARD_SHORTCUT_FUNCTION
  {
    public oaSignalOutputMethod signal;

    public oaModifierKey modifier;

    /// <summary>
    /// SizeConst = 6 fixes the inline block at six uint values, which is 24 bytes.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6, ArraySubType = (UnmanagedType)80)]
    public uint[] vKey;
  }
}
