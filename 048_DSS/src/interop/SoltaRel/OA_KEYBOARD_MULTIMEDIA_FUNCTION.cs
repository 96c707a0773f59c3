/*
 * Maps a keyboard multimedia action: output method, modifier key and a 32-bit multimedia key code,
 * packed in that order.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace interop.SoltaRel
{
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_KEYBOARD_MULTIMEDIA_FUNCTION
  {
    public oaSignalOutputMethod signal;

    public oaModifierKey modifier;

    public uint multimediaKey;
  }
}
