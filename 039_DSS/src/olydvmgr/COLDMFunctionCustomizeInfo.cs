using System;

namespace olydvmgr
{
	/// <summary>
	/// Dealer option: which functions of a recorder are customised. Part of the older device
	/// manager (olydvmgr), which nothing in the product creates.
	/// </summary>
	public interface COLDMFunctionCustomizeInfo
	{
		uint Version { get; }
		byte MaxVoiceFolders { get; }
		byte Greeting_message { get; }
		byte PowerOnAuthorID { get; }
		byte PowerSaveTime { get; }
		byte PowerSave_LCD { get; }
		byte AlarmSpec { get; }
		byte LCD_Language { get; }
		byte LCD_DisplayItem { get; }
		byte PriorityDisp { get; }
		byte CueRevSpeedUpTime { get; }
		byte CreateFileLock { get; }
		byte CreateFilePlayLock { get; }
		byte REC_Button_Func { get; }
		byte NEW_Button_Func { get; }
	}
}
