using System;

namespace olydvmgr
{
	/// <summary>
	/// Display settings of a recorder during voice recording and playback. Part of the older device
	/// manager (olydvmgr), which nothing in the product creates.
	/// </summary>
	public interface IOLDMVoiceDispInfo2
	{
		uint Version { get; }
		byte DispModePlay { get; set; }
		byte DispModeRec { get; set; }
		void Set();
		void Flush();
		void Reset();
	}
}
