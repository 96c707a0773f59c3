/*
 * Gives typed access to the client's images through one ResourceManager over the embedded
 * resources named "SCPClient.Properties.Resources". Every property looks up its image by the same
 * name on each call and casts the result. The Bitmap properties hold the device pictures, and the
 * Icon properties hold the tray icon and the numbered download frames.
 */
using System.Drawing;
using System.Resources;

namespace SCPClient.Properties
{
	/// <summary>
	/// The client's images (Properties/Resources.resx, blank placeholders): the device pictures of
	/// its device panels, the tray icon (SCP) and the frames of its download animation.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// Created by ResourceManager on first use and reused for every lookup after that.
		/// </summary>
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				// Nothing is loaded until an image is first asked for. The base name must match
				// the embedded resource's full name, or every lookup fails.
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("SCPClient.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// For a name with no entry GetObject returns null, and the cast passes that null on to the
		/// caller.
		/// </summary>
		internal static Bitmap DS_3500 { get { return (Bitmap)ResourceManager.GetObject("DS_3500"); } }
		internal static Bitmap DS_5500 { get { return (Bitmap)ResourceManager.GetObject("DS_5500"); } }
		internal static Bitmap DS_7000 { get { return (Bitmap)ResourceManager.GetObject("DS_7000"); } }
		internal static Bitmap DS_9500 { get { return (Bitmap)ResourceManager.GetObject("DS_9500"); } }
		internal static Bitmap DR_1200 { get { return (Bitmap)ResourceManager.GetObject("DR_1200"); } }
		internal static Bitmap DR_2100 { get { return (Bitmap)ResourceManager.GetObject("DR_2100"); } }
		internal static Bitmap DR_2200 { get { return (Bitmap)ResourceManager.GetObject("DR_2200"); } }
		internal static Bitmap RS_28 { get { return (Bitmap)ResourceManager.GetObject("RS_28"); } }
		internal static Bitmap RS_31 { get { return (Bitmap)ResourceManager.GetObject("RS_31"); } }
		internal static Bitmap RS_32 { get { return (Bitmap)ResourceManager.GetObject("RS_32"); } }
		internal static Bitmap RM_4000 { get { return (Bitmap)ResourceManager.GetObject("RM_4000"); } }
		internal static Bitmap RM_4010 { get { return (Bitmap)ResourceManager.GetObject("RM_4010"); } }
		internal static Bitmap RM_4100S { get { return (Bitmap)ResourceManager.GetObject("RM_4100S"); } }
		internal static Bitmap RM_4110S { get { return (Bitmap)ResourceManager.GetObject("RM_4110S"); } }

		/// <summary>
		/// Each frame is its own property and nothing here groups the eight, so a caller walking
		/// through them must name each one.
		/// </summary>
		internal static Icon download_01 { get { return (Icon)ResourceManager.GetObject("download_01"); } }
		internal static Icon download_02 { get { return (Icon)ResourceManager.GetObject("download_02"); } }
		internal static Icon download_03 { get { return (Icon)ResourceManager.GetObject("download_03"); } }
		internal static Icon download_04 { get { return (Icon)ResourceManager.GetObject("download_04"); } }
		internal static Icon download_05 { get { return (Icon)ResourceManager.GetObject("download_05"); } }
		internal static Icon download_06 { get { return (Icon)ResourceManager.GetObject("download_06"); } }
		internal static Icon download_07 { get { return (Icon)ResourceManager.GetObject("download_07"); } }
		internal static Icon download_08 { get { return (Icon)ResourceManager.GetObject("download_08"); } }
		internal static Icon SCP { get { return (Icon)ResourceManager.GetObject("SCP"); } }
	}
}
