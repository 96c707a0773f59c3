using System.Runtime.InteropServices;
using System.Security;

namespace interop.SoltaRel
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_KEYBOARD_MULTIMEDIA_FUNCTION")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_KEYBOARD_MULTIMEDIA_FUNCTION
  {
    public oaSignalOutputMethod signal;

    public oaModifierKey modifier;

    /// <summary>
    /// A single 32-bit key code, unlike the six-slot vKey array of the shortcut form.
    /// </summary>
    public uint multimediaKey;
  }
}
