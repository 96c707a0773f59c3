using System;

namespace olydvmgr
{
	/// <summary>
	/// Music playback settings of a recorder. Part of the older device manager (olydvmgr), which
	/// nothing in the product creates.
	/// </summary>
	public interface IOLDMMusicPlaybackInfo2
	{
		uint Version { get; }
		ushort PlayMode { get; set; }
		byte RandomMode { get; set; }
		byte EqualizerMode { get; set; }
		byte get_EqualizerSetting(uint index);
		byte get_WowParameter(uint index);
		byte EuphonySetting { get; set; }
		void Set();
		void Flush();
		void set_WowParameter(uint index, byte value);
		void set_EqualizerSetting(uint index, byte value);
		void Reset();
	}
}
