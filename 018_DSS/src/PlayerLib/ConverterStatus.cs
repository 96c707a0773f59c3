namespace DSS.PlayerLib
{
	/// <summary>
	/// State of a converter (format conversion, split, join): idle until started, then processing
	/// until complete or interrupted.
	/// </summary>
	public enum ConverterStatus
	{
		Idle = 0,
		Processing = 1,
		Complete = 2,
		Interruption = 3,

		None = Idle,
		Unprocessing = Idle,
		Undefined = Idle,
	}
}
