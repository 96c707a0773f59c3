namespace DSS.PlayerLib
{
	/// <summary>
	/// The audio engine's recovery of interrupted recordings. AudioProcWrapper can ask for it, but
	/// nothing calls it.
	/// </summary>
	internal interface IRecordingFileRecover
	{
	}
}
