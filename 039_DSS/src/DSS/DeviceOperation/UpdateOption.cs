namespace DSS.DeviceOperation
{
	/// <summary>
	/// How a Set call of the device-operation library hands its values on: written to the device
	/// now, or only kept (staged in the settings object, or in this library's own data) until a
	/// later transfer. Each Set method tests the names that concern it.
	/// </summary>
	public enum UpdateOption : int
	{
		/// <summary>Written to the device now.</summary>
		UpdateRightNow = 0,
		/// <summary>Kept until a later transfer.</summary>
		UpdateLater = 1,
		NoUpdate = 2,
		ChangeSettingNoUpdate = 3,
		NotUpdateToDevice = 4,
		UpdateByTemporary = 5,
		Items = 6,
		KeepData = 7,
		DvrDataOnly = 8,
		UpdateRmDevice = 9,
		FRONT = 10,
		/// <summary>Classic settings: Set() instead of Flush().</summary>
		set = 11,
		flush = 12,
		// the names the device settings screens give these values
		BULK_AND_DEVICE = 100,
		BULK_AND_RECORD = 101,
		CheckLock = 102,
		ContainExchange = 103,
		DSS_ID_SELLOCK = 104,
		DataOnly = 105,
		Default = 106,
		Device = 107,
		Inspect = 108,
		Lock = 109,
		NextTimeShooting = 110,
		NotOverwriteJobNumber = 111,
		OPTION_NO = UpdateLater,
		OPTION_YES = UpdateRightNow,
		OverwriteJobNumber = 112,
		PARAMETER = 113,
		STRUCTURE = 114,
		Single = 115,
		Speech = 116,
		Standardized = 117,
		UPDATE_OPTION_LOCK = 118,
		UPDATE_OPTION_VIA_STANDALONE = 119,
		UpdateForcibly = 120,
		UpdateWirelessNetwork = 121,
		WriteToDeviceOnly = 122,
		dataWriteAndUnitVolumeSwap = 123,
		// the name the Express window gives writing to the device now (then transferring all pages)
		TQ_SYNC = UpdateRightNow,
	}
}
