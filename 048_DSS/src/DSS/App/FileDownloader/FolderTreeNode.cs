namespace DSS.App.FileDownloader
{
	using System.Windows.Forms;

	/**
	 * Tree node abstraction for a folder.
	 * 
	 */
	public class FolderTreeNode : TreeNode
	{
		/// <summary>
		/// Encapsulation of a display folder.<br/>
		/// DictationFolder instance is possible to includes.<br/>
		/// ...DictationFolder from user's saved<br/>
		/// ...DictationFolder that fetched from 1858EX's directory
		/// </summary>
		private DictationFolderProperty property;
		public DictationFolderProperty Property
		{
			get { return property; }
		}

		#region Constructors

		/**
		 * Constructor for DSS.
		 * 
		 */
		public FolderTreeNode(DictationTrayFolder folder)
		{
			this.Initialize(folder);
		}
		#endregion // Constructors

		#region Methods

		/**
		 * Internal initialization.
		 * 
		 */
		private void Initialize(DictationTrayFolder folder)
		{
			// Any folder not matched by the first three checks is cast to SubFolder, which throws
			// InvalidCastException if it is some other type.
			if (folder is DownloadFolder)
			{
				this.property = new DownloadFolderProperty((DownloadFolder)folder);
			}

			else if (folder is DownloadTray)
			{
				this.property = new DownloadTrayProperty((DownloadTray)folder);
			}
			else if (folder is CustomFolder)
			{ 
				this.property = new CustomFolderProperty((CustomFolder)folder);
			}
			else
			{
				this.property = new SubFolderProperty((SubFolder)folder);
			}

			// The folder ID serves as both the node key and its tag, so nodes can be looked up by
			// ID. Text shows the alias.
			this.Name = folder.FolderID;
			this.Tag = folder.FolderID;
			this.Text = folder.AliasFolderName;
		}
		#endregion // Methods
	}
}
