using System.Globalization;
using System.Resources;

namespace UpdateManager.Properties
{
	/// <summary>
	/// The tray icon images (Properties/Resources.resx): DownloadCompleted, DownloadError,
	/// DownloadPause and the animation frames Ani_01 to Ani_16.
	/// </summary>
	internal static class Resources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("UpdateManager.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static CultureInfo Culture { get; set; }
	}
}
