namespace DSS.GUIControlLib
{
	/// <summary>
	/// A stage of a dictation's work and its state in that stage, as the process status list shows
	/// them.
	/// </summary>
	public class ProcessStatus
	{
		public DictationProcess Process { get; set; }

		public DictationStatus Status { get; set; }
	}
}
