namespace DSS.GUIControlLib
{
	/// <summary>
	/// The bit of the modes a device can change to (Device.GetSupportSetMode) that says it switches
	/// between a standard and a pre mode. It lies above 039's SupportSetModeKind bits; no recorder
	/// here reports it.
	/// </summary>
	internal static class SupportSetModes
	{
		public const uint StandardAndPreMode = 0x10;
	}
}
