namespace DSS.PlayerLib
{
	/// <summary>
	/// Joins audio files into one: the prepared file first, then the added files in their order.
	/// </summary>
	internal interface IJoinControl : IConvertControl
	{
		int Prepare(string srcPath, string password);
		int SetAudioFormat(ref AUDIOFORMAT format);
		int SetOutputPath(string path, string password);
		int AddJoinFile(string srcPath, string password);
	}
}
