using System;

namespace olydvmgr
{
	/// <summary>
	/// Voice recording settings of a recorder. Part of the older device manager (olydvmgr), which
	/// nothing in the product creates.
	/// </summary>
	public interface IOLDMVoiceRecordInfo2
	{
		uint Version { get; }
		byte RecMode { get; set; }
		byte RecSensitivity { get; set; }
		byte VcvaMode { get; set; }
		byte WindFilter { get; set; }
		byte DvmSetting { get; set; }
		void Set();
		void Flush();
		void Reset();
	}
}
