using System.Drawing;
using System.Resources;

namespace Notification.Properties
{
	/// <summary>
	/// The pop-ups' icons (Properties/Resources.resx, blank placeholders): Icon_DM for the
	/// dictation side, Icon_TM for the transcription side.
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
					resourceMan = new ResourceManager("Notification.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static Icon Icon_DM
		{
			get { return (Icon)ResourceManager.GetObject("Icon_DM"); }
		}

		internal static Icon Icon_TM
		{
			get { return (Icon)ResourceManager.GetObject("Icon_TM"); }
		}
	}
}
