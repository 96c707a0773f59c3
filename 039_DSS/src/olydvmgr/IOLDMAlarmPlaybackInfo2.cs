using System;

namespace olydvmgr
{
	/// <summary>
	/// Alarm playback settings of a recorder, one entry per alarm. Part of the older device manager
	/// (olydvmgr), which nothing in the product creates.
	/// </summary>
	public interface IOLDMAlarmPlaybackInfo2
	{
		void Reset();
		uint Version { get; }
		ushort NumOfMaxAlarmSetup { get; }
		byte get_AlarmEnable(ushort index);
		byte get_AlarmSchedule(ushort index);
		DateTime get_AlarmSetupDate(ushort index);
		byte get_AlarmVolume(ushort index);
		byte get_AlarmKindOfSound(ushort index);
		ushort get_AlarmPlayFolderNo(ushort index);
		string get_AlarmPlayFileName(ushort index);
		string get_AlarmPlayFileExtension(ushort index);
		void Set();
		void Flush();
		void set_AlarmEnable(ushort index, byte value);
		void set_AlarmSchedule(ushort index, byte value);
		void set_AlarmSetupDate(ushort index, DateTime value);
		void set_AlarmVolume(ushort index, byte value);
		void set_AlarmKindOfSound(ushort index, byte value);
		void set_AlarmPlayFolderNo(ushort index, ushort value);
		void set_AlarmPlayFileName(ushort index, string value);
		void set_AlarmPlayFileExtension(ushort index, string value);
	}
}
