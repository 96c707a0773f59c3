using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// Holds only the logon credentials, as two BSTR strings.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.OA_PROFILE_SMTPAUTH_LOGON")]
public struct OA_PROFILE_SMTPAUTH_LOGON
{
	[MarshalAs(UnmanagedType.BStr)]
	public string userName;

	[MarshalAs(UnmanagedType.BStr)]
	public string password;
}
