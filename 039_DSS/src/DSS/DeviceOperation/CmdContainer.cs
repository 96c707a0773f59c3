namespace DSS.DeviceOperation
{
	/// <summary>
	/// Values of the recorder's commands.
	/// </summary>
	internal static class CmdContainer
	{
		/// <summary>
		/// Microphone sensitivity modes as bits (bit 0 dictation, 1 conference, 2 lecture, 3 close
		/// talk); UnDefine is the value when none is known.
		/// </summary>
		internal enum SensitivityMode : byte
		{
			UnDefine = 0xFF,
		}
	}
}
