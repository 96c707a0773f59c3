using DSS.DeviceOperation;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// The modes a device that can change its mode is in (CommonMethods.GetNowDeviceMode, 039's
	/// SetModeKind codes), under the names the folder tree draws them by: as a drive that holds the
	/// recordings (the voice cassette), as a USB microphone and speaker (the audio class, drawn
	/// with the DM2 icon), or as a control device only (buttons and foot switch).
	/// </summary>
	internal static class DeviceMode
	{
		public const uint VoiceCassette = (uint)SetModeKind.Storage;
		public const uint DM2 = (uint)SetModeKind.HIDAudio;
		public const uint FootSwitch = (uint)SetModeKind.HID;
		public const uint Composite = (uint)SetModeKind.Composite;
		/// <summary>The bit GetMode adds while the device changes its mode (039's Device.SetMode).</summary>
		public const uint ModeChanging = 0x10;
		/// <summary>The USB host mode of recorders that have one; no recorder here reports it.</summary>
		public const uint USBHostMode = 0x20;
	}
}
