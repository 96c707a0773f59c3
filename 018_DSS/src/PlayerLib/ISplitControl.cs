using System.Runtime.InteropServices;

namespace DSS.PlayerLib
{
	/// <summary>
	/// Splits one audio file into parts: each part starts at its position and runs to the start of
	/// the next one, or to the end.
	/// </summary>
	[Guid("7E3F52A9-5902-4888-99E4-48492D0F14B5")]
	internal interface ISplitControl : IConvertControl
	{
		int Prepare(string srcPath, string password);
		int SetAudioFormat(ref AUDIOFORMAT format);
		int AddSplitInfo(string destPath, string password, uint startPosition);
	}
}
