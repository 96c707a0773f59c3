/*
 * Microphone profile of two enum values and a 16-bit gain field, packed with no padding.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OA_MICSETTINGPROFILE
{
	public oaMicSettingDirectivity directivity;

	public oaMicSettingNoiseCancel noiseCancel;

	public short autoGain;
}
