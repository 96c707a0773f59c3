using System.Runtime.InteropServices;

namespace DSS.PlayerLib
{
	/// <summary>
	/// The audio engine's recovery of interrupted recordings. AudioProcWrapper can ask for it, but
	/// nothing calls it.
	/// </summary>
	[Guid("D097D918-AD68-40DD-BCD1-28067A4E18A3")]
	internal interface IRecordingFileRecover
	{
	}
}
