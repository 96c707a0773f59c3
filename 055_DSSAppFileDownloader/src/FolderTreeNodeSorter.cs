/*
 * Orders folder tree nodes by folder type: the download tray first, then folders A to G, custom
 * folders and subfolders, with None last. Within one type, nodes are ordered by alias name using
 * the culture-sensitive, case-sensitive string comparison.
 */
using System.Collections;
using System.Collections.Generic;

namespace DSS.App.FileDownloader
{
    public class FolderTreeNodeSorter : IComparer
    {
        /// <summary>
        /// Smaller ranks sort first; None gets 1000 so that it follows every listed type.
        /// </summary>
        private Dictionary<DictationFolder.FolderType, int> folderTypeOrderTable = new Dictionary<DictationFolder.FolderType, int>();
        public FolderTreeNodeSorter()
        {
            folderTypeOrderTable.Add(DictationFolder.FolderType.None, 1000);
            folderTypeOrderTable.Add(DictationFolder.FolderType.DownloadTray, 1);
            folderTypeOrderTable.Add(DictationFolder.FolderType.FolderA, 2);
            folderTypeOrderTable.Add(DictationFolder.FolderType.FolderB, 3);
            folderTypeOrderTable.Add(DictationFolder.FolderType.FolderC, 4);
            folderTypeOrderTable.Add(DictationFolder.FolderType.FolderD, 5);
            folderTypeOrderTable.Add(DictationFolder.FolderType.FolderE, 6);
            folderTypeOrderTable.Add(DictationFolder.FolderType.FolderF, 7);
            folderTypeOrderTable.Add(DictationFolder.FolderType.FolderG, 8);
            folderTypeOrderTable.Add(DictationFolder.FolderType.CustomFolder, 9);
            folderTypeOrderTable.Add(DictationFolder.FolderType.SubFolder, 10);
        }

        /// <summary>
        /// x is later than y, positive number is returend.
        /// </summary>
        public int Compare(object x, object y)
        {
            FolderTreeNode node1 = x as FolderTreeNode;
            FolderTreeNode node2 = y as FolderTreeNode;
            // Non-folder nodes, nodes without a folder, and same-type folders lacking an alias
            // name compare as equal, so their relative order is left to the sort routine.
            if (node1 == null || node2 == null)
            {
                return 0;
            }

            if (node1.Property.Folder == null || node2.Property.Folder == null)
            {
                return 0;
            }

            object order1 = folderTypeOrderTable[node1.Property.Folder.Type];
            object order2 = folderTypeOrderTable[node2.Property.Folder.Type];
            if (order1 == null || order2 == null)
            {
                return 0;
            }
            if ((int)order1 != (int)order2)
            {
                // Subtracting ranks gives the sign the comparer needs; a download tray (1) against
                // folder C (4) gives -3, so the tray comes first.
                int result = (int)order1 - (int)order2;
                return result;
            }

            if (node1.Property.Folder.AliasFolderName == null || node2.Property.Folder.AliasFolderName == null)
            {
                return 0;
            }
            int order = string.Compare(node1.Property.Folder.AliasFolderName, node2.Property.Folder.AliasFolderName);
            return order;
        }
    }
}
