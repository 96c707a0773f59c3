using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using DSS.DeviceOperation;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// The main window's start-up and layout helpers.
	/// </summary>
	public static partial class CommonMethods
	{
		/// <summary>GetPointForMainWindow's answer when no screen area can hold the main window.</summary>
		private const int MainWindowInfoNotFound = -100000;

		/// <summary>The module that started this one.</summary>
		public enum CallingModule
		{
			DictationModule,
			Playback,
		}

		/// <summary>whether the profile can be written (false when the profile folder refuses the files the options write)</summary>
		public static bool CanWriteProfile { get; set; } = true;

		/// <summary>
		/// The place of the main window (the top-left corner of the screens' working area); -100000
		/// when there is no working area.
		/// </summary>
		public static int GetPointForMainWindow(OptionManagement.ModuleType moduleType, ref Point location)
		{
			Rectangle visible = Rectangle.Empty;
			ScreenInformation.GetVisibleShowRectangle(ref visible);
			if (visible.IsEmpty)
			{
				return MainWindowInfoNotFound;
			}
			location = visible.Location;
			return 0;
		}

		/// <summary>the playback control program started this one when it runs</summary>
		public static CallingModule GetCallingModule()
		{
			return (Process.GetProcessesByName("PlaybackControl").Length > 0) ? CallingModule.Playback : CallingModule.DictationModule;
		}

		/// <summary>whether a recorder (its storage) is connected</summary>
		public static bool StorageExistenceCheck()
		{
			DeviceController controller = DeviceController.GetInstance(false);
			if (controller == null)
			{
				return false;
			}
			Device[] devices;
			controller.GetDeviceList(out devices);
			return devices != null && devices.Length > 0;
		}

		/// <summary>the place that centres the window over its owner</summary>
		public static Point CalculateShowPoint(Form owner, Form window)
		{
			return new Point(owner.Left + (owner.Width - window.Width) / 2, owner.Top + (owner.Height - window.Height) / 2);
		}

		/// <summary>puts the tool bars back into the panel, each at its place</summary>
		public static void SetControlToContainer(ToolStripPanel panel, List<Control> controls)
		{
			foreach (Control control in controls)
			{
				ToolStrip toolStrip = control as ToolStrip;
				if (toolStrip != null)
				{
					panel.Join(toolStrip, toolStrip.Location);
				}
				else
				{
					panel.Controls.Add(control);
				}
			}
		}
	}
}
