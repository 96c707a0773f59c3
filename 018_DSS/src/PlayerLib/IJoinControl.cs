using System.Runtime.InteropServices;

namespace DSS.PlayerLib
{
	/// <summary>
	/// Joins audio files into one: the prepared file first, then the added files in their order.
	/// </summary>
	[Guid("5B5D8EB4-C212-47F6-8598-BF97B3ACAF10")]
	internal interface IJoinControl : IConvertControl
	{
		int Prepare(string srcPath, string password);
		int SetAudioFormat(ref AUDIOFORMAT format);
		int SetOutputPath(string path, string password);
		int AddJoinFile(string srcPath, string password);
	}
}
