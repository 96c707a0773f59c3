using System.Runtime.InteropServices;

namespace DSS.PlayerLib
{
	/// <summary>
	/// Converts one audio file into a format, keeping the selected ranges only (all of it without
	/// a selection), written encrypted when an output password is given.
	/// </summary>
	[Guid("AF703C24-F600-4826-98F4-C63EB9B93280")]
	internal interface IFormatConvertControl : IConvertControl
	{
		int Prepare(string destPath, string srcPath, string password, ref AUDIOFORMAT format);
		int SetOutputPath(string path, string password);
		int AddSelection(uint start, uint end);
		int GetSelectionCount();
		int SetNoiseCancelValue(int value);
	}
}
