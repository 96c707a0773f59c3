/*
 * Defines three profile sync outcomes; Ok is zero, the default value.
 */
using interop.SoltaRel;
using SCPClient.Util;

namespace SCPClient.HardwareManager
{
	public enum ProfileSyncStatus
	{
		Ok,
		Partial,
		Failed
	}
}
