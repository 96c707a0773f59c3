using System;

namespace olydvmgr
{
	/// <summary>
	/// Timer recording settings of a recorder, one entry per timer. Part of the older device
	/// manager (olydvmgr), which nothing in the product creates.
	/// </summary>
	public interface IOLDMTimerRecordingInfo2
	{
		uint Version { get; }
		ushort NumOfMaxTimerRecSetup { get; }
		byte get_TimerEnable(ushort index);
		byte get_TimerSchedule(ushort index);
		DateTime get_RecordStartTime(ushort index);
		DateTime get_RecordStopTime(ushort index);
		byte get_RecordMode(ushort index);
		byte get_RecordSensitivity(ushort index);
		ushort get_TimerRecFolderNo(ushort index);
		void Set();
		void Flush();
		void set_TimerEnable(ushort index, byte value);
		void set_TimerSchedule(ushort index, byte value);
		void set_RecordStartTime(ushort index, DateTime value);
		void set_RecordStopTime(ushort index, DateTime value);
		void set_RecordMode(ushort index, byte value);
		void set_RecordSensitivity(ushort index, byte value);
		void set_TimerRecFolderNo(ushort index, ushort value);
		void Reset();
	}
}
