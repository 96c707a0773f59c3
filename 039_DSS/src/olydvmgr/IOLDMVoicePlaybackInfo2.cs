using System;

namespace olydvmgr
{
	/// <summary>
	/// Voice playback settings of a recorder. Part of the older device manager (olydvmgr), which
	/// nothing in the product creates.
	/// </summary>
	public interface IOLDMVoicePlaybackInfo2
	{
		uint Version { get; }
		ushort PlayMode { get; set; }
		byte PlaySpeedMode { get; set; }
		byte SlowPlayMode { get; set; }
		byte FastPlayMode { get; set; }
		ushort BackSkipInterval { get; set; }
		byte RewMode { get; set; }
		ushort ForwardSkipInterval { get; set; }
		byte MaxSkipInterval { get; }
		byte SkipIntervalMode { get; set; }
		byte NoiseCancelMode { get; set; }
		byte VoiceFilter { get; set; }
		void Set();
		void Flush();
		void Reset();
	}
}
