/*
 * Wraps a StorageDevice in a TreeNode for a device-choice tree. The device and the enables flag
 * become read-only once the node is built, and the node's key and label are derived from the
 * device.
 */
using System.Windows.Forms;
using System.Text;

using DSS.Util;


namespace DSS.App.FileDownloader
{
	/// <summary>
	/// 保存先デバイス選択ツリー。
	/// </summary>
	public class DeviceTreeNode : TreeNode
	{
		/// <summary>
		/// device.
		/// </summary>
		private StorageDevice device;

		/// <summary>
		/// フラグ。
		/// </summary>
		private bool enables;

        /// <summary>
		/// device.
        /// </summary>
        public StorageDevice Device
        {
            get
            {
                return this.device;
            }
        }

		/// <summary>
		/// enables.
		/// </summary>
		public bool Enables
		{
			get
			{
				return this.enables;
			}
		}

		/// <summary>
		/// 保存先デバイス選択ツリーのコンストラクタ。
		/// </summary>
		/// <param name="device">device</param>
		/// <param name="enables">enables</param>
		public DeviceTreeNode(StorageDevice device, bool enables)
		{
			this.device = device;
			this.enables = enables;

			// Name and Tag both hold the DeviceID as text, so the node can be found by key or
			// identified from its Tag.
			this.Name = device.DeviceID.ToString();
			this.Tag = device.DeviceID.ToString();
			StringBuilder sb = new StringBuilder(device.DeviceName);
			// Removable drives get their path appended; for example, name "Recorder" with path
			// "F:" gives "Recorder (F:)". Other devices show only the name.
			if (device.IsRemovableDrive())
			{
				sb.Append(" (");
				sb.Append(device.DrivePath);
				sb.Append(")");
			}
			this.Text = sb.ToString();
		}

	}
}
