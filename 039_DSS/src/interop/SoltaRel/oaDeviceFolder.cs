/*
 * Device folders A through G numbered 1 to 7, so no folder has the value 0.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaDeviceFolder
{
	OA_DEVICE_FOLDER_A = 1,
	OA_DEVICE_FOLDER_B,
	OA_DEVICE_FOLDER_C,
	OA_DEVICE_FOLDER_D,
	OA_DEVICE_FOLDER_E,
	OA_DEVICE_FOLDER_F,
	OA_DEVICE_FOLDER_G
}
