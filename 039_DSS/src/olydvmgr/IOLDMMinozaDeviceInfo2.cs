using System;

namespace olydvmgr
{
	/// <summary>
	/// A recorder as the older device manager sees it; its tables and settings blocks are reached
	/// through QueryODIInterface. Part of the older device manager (olydvmgr), which nothing in the
	/// product creates.
	/// </summary>
	public interface IOLDMMinozaDeviceInfo2
	{
		void QueryODIInterface(ref Guid riid, out IntPtr ppObject);
	}
}
