namespace DSS.GUIControlLib
{
	/// <summary>
	/// The bits of a device's mode (Device.GetMode) that the player wrapper reads of recorders with a
	/// standard and a pre mode, and a new jog function. They lie above 039's SetModeKind codes and
	/// DeviceMode's bits; no recorder here reports them, so the player records without a mode change.
	/// </summary>
	internal static class ModeStatus
	{
		public const uint StandardMode = 0x40;
		public const uint PreMode = 0x80;
		public const uint NewJogFunction = 0x100;
	}
}
