namespace DSS.DeviceOperation
{
	/// <summary>
	/// The work type assigned to a folder, as FolderPropertyInfo holds it: A to D are 0 to 3, one
	/// less than the recorder's value, and Unassigned is -1, which is written as 0 (no work type).
	/// </summary>
	internal enum AssignedWorkTypes
	{
		Unassigned = -1,
		A = 0,
		B = 1,
		C = 2,
		D = 3,
	}
}
