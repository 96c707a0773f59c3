/*
 * Native-layout record for one option item. Fields cross in declaration order with no padding, and
 * both strings cross as BSTRs.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OA_DVROPTIONITEM
{
	[MarshalAs(UnmanagedType.BStr)]
	public string label;

	public short itemInput;

	[MarshalAs(UnmanagedType.BStr)]
	public string defaultValue;

	/// <summary>
	/// Enum-typed field, so it marshals as a 4-byte int.
	/// </summary>
	public oaOptionItemInitialValue initailValue;

	public byte startPos;

	public byte endPos;
}
