using System;

namespace olydvmgr
{
	/// <summary>
	/// Display settings of a recorder during music playback. Part of the older device manager
	/// (olydvmgr), which nothing in the product creates.
	/// </summary>
	public interface IOLDMMusicDispPlayInfo2
	{
		uint Version { get; }
		byte DispModePlay { get; set; }
		void Set();
		void Flush();
		void Reset();
	}
}
