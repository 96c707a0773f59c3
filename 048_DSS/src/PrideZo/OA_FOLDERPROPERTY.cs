/*
 * Holds folder settings packed with no padding, so the 16-bit, enum and BSTR fields sit in
 * declaration order and each later offset depends on every earlier field.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_FOLDERPROPERTY")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_FOLDERPROPERTY
  {
    public short enable;

    public oaLock propertyLock;

    [MarshalAs(UnmanagedType.BStr)]
    public string name;

    public byte assignedWorktype;

    public short autoLock;

    public short encryption;

    /// <summary>
    /// Holds one of the two oaEncryptionLevels members, 1 or 2; a zero-initialized struct leaves 0
    /// here, which matches neither.
    /// </summary>
    public oaEncryptionLevels level;

    [MarshalAs(UnmanagedType.BStr)]
    public string password;

    public oaFolderVoiceRecognition voiceRecognition;
  }
}
