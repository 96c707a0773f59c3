/*
 * Keeps one shared mode for the whole process; SetMode changes it and Mode reads it.
 */
namespace UpdateManager
{
	/// <summary>
	/// マネージャーの動作モード
	/// </summary>
	public static class ManagerMode
	{
		public enum ModeParam
		{
			Manager_Update,
		}

		public static ModeParam Mode { get; private set; }

		public static void SetMode(ModeParam mode)
		{
			Mode = mode;
		}
	}
}
