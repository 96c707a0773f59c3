/*
 * Device type bits from 1 to 0x20, plus two combined values.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaDeviceType
{
	OA_DEVICE_UNKNOWN = 0,
	OA_DEVICE_DVR = 1,
	OA_DEVICE_RM = 2,
	OA_DEVICE_FS = 4,
	/// <summary>
	/// ALL is 7, which is DVR 1, RM 2 and FS 4 together.
	/// </summary>
	OA_DEVICE_ALL = 7,
	OA_DEVICE_GENERAL = 0x10,
	OA_DEVICE_MEDIA = 0x20,
	/// <summary>
	/// ALL_EX is 0x37, which is ALL 7 plus GENERAL 0x10 and MEDIA 0x20.
	/// </summary>
	OA_DEVICE_ALL_EX = 0x37
}
