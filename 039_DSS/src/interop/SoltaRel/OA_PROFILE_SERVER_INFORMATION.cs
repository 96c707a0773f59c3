/*
 * Profile server name, port and security type, packed with no padding.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OA_PROFILE_SERVER_INFORMATION
{
	[MarshalAs(UnmanagedType.BStr)]
	public string serverName;

	/// <summary>
	/// Unsigned 16-bit, so it holds ports 0 to 65535.
	/// </summary>
	public ushort port;

	public oaProfileSecurityType securityType;
}
