using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
	/// <summary>The tree node to deliver extended the informations of device.</summary>
	public class DeviceTreeNode: TreeNode
	{
		#region Variables
		
		private StorageDevice device;
		private bool enables;
		
		#endregion
		#region Properties
		
		/// <summary>Gets the information of device.</summary>
		/// <value>The information of device.</value>
		public StorageDevice Device {
			get {
				return this.device;
			}
		}

		/// <summary>Gets a value indicating whether it stores in this device.</summary>
		/// <value>
		/// <c>true</c> if it stores in this device; otherwise, <c>false</c>.
		/// </value>
		public bool Enables {
			get {
				return this.enables;
			}
		}
		
		#endregion
		#region Constructors
		
		/// <summary>Initializes a new instance of the <see cref="DeviceTreeNode"/> class.</summary>
		public DeviceTreeNode( StorageDevice device, bool enables )
			: base()
		{
			this.device = device;
			this.enables = enables;

			// Name and Tag both hold the device ID string, so the node can be looked up by that
			// key.
			this.Name = device.DeviceID.ToString();
			this.Tag = device.DeviceID.ToString();
			
			// The drive path is added only for removable drives, giving for example "Name (E:\)".
			// Other devices show just their name.
			System.Text.StringBuilder sb = new System.Text.StringBuilder( device.DeviceName );
			if ( device.IsRemovableDrive() )
			{
				sb.Append( " (" );
				sb.Append( device.DrivePath );
				sb.Append( ")" );
			}
			this.Text = sb.ToString();
		}
		
		#endregion
	}
}
