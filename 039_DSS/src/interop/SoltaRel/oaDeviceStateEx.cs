/*
 * Device states: disconnect is 0, and each other value is a separate bit (1, 2, 0x10, 0x80).
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaDeviceStateEx
{
	OA_DEVICESTATE_EX_DISCONNECT = 0,
	OA_DEVICESTATE_EX_CONNECT_LOCAL = 1,
	OA_DEVICESTATE_EX_CONNECT_REMOTE = 2,
	OA_DEVICESTATE_EX_VIRTUAL = 0x10,
	OA_DEVICESTATE_EX_CONNECT_LINUX = 0x80
}
