using DSS.DictationLib;

namespace DSS.PlayerLib
{
	/// <summary>
	/// One file of a conversion, split or join: where it comes from and goes to, the temporary file
	/// written first when the destination can't be written directly, and the source's password.
	/// </summary>
	internal struct ConverterFileInfo
	{
		internal DictationReference SourceDictation;
		internal string SourcePath;
		internal string DestPath;
		internal string TempPath;
		internal string Password;
	}
}
