using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// Three fields with no padding; autoGain is a 16-bit flag, not a bool.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.OA_MICSETTINGPROFILE")]
public struct OA_MICSETTINGPROFILE
{
	public oaMicSettingDirectivity directivity;

	public oaMicSettingNoiseCancel noiseCancel;

	public short autoGain;
}
