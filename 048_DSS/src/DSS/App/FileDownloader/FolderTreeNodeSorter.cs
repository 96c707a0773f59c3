/*
 * Orders folder tree nodes first by a fixed rank per folder type and then by display alias,
 * treating anything it cannot compare as equal.
 */
namespace DSS.App.FileDownloader
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Collections;

	public class FolderTreeNodeSorter : IComparer
	{
		/// <summary>
		/// Lower rank sorts first; None gets 1000 so untyped folders go after every other listed
		/// type.
		/// </summary>
		private Dictionary<DictationFolder.FolderType, Int32> folderTypeOrderTable = new Dictionary<DictationFolder.FolderType, int>();

		public FolderTreeNodeSorter()
		{
			this.folderTypeOrderTable.Add(DictationFolder.FolderType.None, 1000);
			this.folderTypeOrderTable.Add(DictationFolder.FolderType.DownloadTray, 1);
			this.folderTypeOrderTable.Add(DictationFolder.FolderType.FolderA, 2);
			this.folderTypeOrderTable.Add(DictationFolder.FolderType.FolderB, 3);
			this.folderTypeOrderTable.Add(DictationFolder.FolderType.FolderC, 4);
			this.folderTypeOrderTable.Add(DictationFolder.FolderType.FolderD, 5);
			this.folderTypeOrderTable.Add(DictationFolder.FolderType.FolderE, 6);
			this.folderTypeOrderTable.Add(DictationFolder.FolderType.FolderF, 7);
			this.folderTypeOrderTable.Add(DictationFolder.FolderType.FolderG, 8);
			this.folderTypeOrderTable.Add(DictationFolder.FolderType.CustomFolder, 9);
			this.folderTypeOrderTable.Add(DictationFolder.FolderType.SubFolder, 10);
		}

		#region IComparer members

		public int Compare(object x, object y)
		{
			FolderTreeNode nodeX = x as FolderTreeNode;
			FolderTreeNode nodeY = y as FolderTreeNode;

			// Objects that are not FolderTreeNode, and nodes without a folder, compare as equal to
			// everything.
			if (nodeX == null || nodeY == null)
			{
				return 0;
			}

			if (nodeX.Property.Folder == null || nodeY.Property.Folder == null)
			{
				return 0;
			}

			object orderX = this.folderTypeOrderTable[nodeX.Property.Folder.Type];
			object orderY = this.folderTypeOrderTable[nodeY.Property.Folder.Type];

			if (orderX == null || orderY == null)
			{
				return 0;
			}

			int oX = (int)orderX;
			int oY = (int)orderY;
			if (oX != oY)
			{
				// The rank difference gives the sign: DownloadTray (1) against CustomFolder (9)
				// returns -8, so the tray comes first.
				return oX - oY;
			}

			if (nodeX.Property.Folder.AliasFolderName == null || nodeY.Property.Folder.AliasFolderName == null)
			{
				return 0;
			}

			// Same folder type: the culture-sensitive string.Compare on alias names decides, for
			// example between two custom folders.
			return string.Compare(nodeX.Property.Folder.AliasFolderName, nodeY.Property.Folder.AliasFolderName);
		}
		#endregion // IComparer members
	}
}
