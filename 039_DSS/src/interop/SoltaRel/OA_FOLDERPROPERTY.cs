/*
 * Folder settings passed to native code in declaration order with no padding. The name and
 * password travel as BSTRs and each enum as an int.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OA_FOLDERPROPERTY
{
	public short enable;

	public oaLock propertyLock;

	[MarshalAs(UnmanagedType.BStr)]
	public string name;

	/// <summary>
	/// A single byte, so under Pack = 1 every later field sits one byte after it, with no alignment
	/// gap.
	/// </summary>
	public byte assignedWorktype;

	public short autoLock;

	public short encryption;

	public oaEncryptionLevels level;

	[MarshalAs(UnmanagedType.BStr)]
	public string password;

	public oaFolderVoiceRecognition voiceRecognition;
}
