using System;

namespace olydvmgr
{
	/// <summary>
	/// Voice guidance settings of a recorder. Part of the older device manager (olydvmgr), which
	/// nothing in the product creates.
	/// </summary>
	public interface IOLDMVoiceGuidanceInfo2
	{
		uint Version { get; }
		byte VoiceGuidanceEnable { get; set; }
		byte VoiceGuidancePlayMode { get; set; }
		byte VoiceGuidSlowPlaySpeed { get; set; }
		byte VoiceGuidFastPlaySpeed { get; set; }
		byte VoiceGuidVolumeLevel { get; set; }
		void Set();
		void Flush();
		void Reset();
	}
}
