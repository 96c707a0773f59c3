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
	}
}
