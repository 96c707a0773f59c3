using System;

namespace olydvmgr
{
	/// <summary>
	/// Dealer option: the foot pedal operation of a recorder. Part of the older device manager
	/// (olydvmgr), which nothing in the product creates.
	/// </summary>
	public interface COLDMFootPedalOperation
	{
		uint Version { get; }
		byte FootPedalMode { get; }
		byte FootPedalFF { get; }
		byte FootPedalLISTEN { get; }
		byte FootPedalREW { get; }
	}
}
