/*
 * Pairs a parent folder with a list of DictationLib.LogReference entries. Both are plain get/set
 * values and are null until assigned.
 */
using System.Collections.Generic;
using DictationLib = DSS.DictationLib;
using FolderLib = DSS.FolderLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class DeleteLogParam
	{
		private FolderLib.FolderReference parentFolder;
		private List<DictationLib.LogReference> logList;

		#region Æt‚ľċˆÚćCµ¸ł
		internal FolderLib.FolderReference ParentFolder { get { return this.parentFolder; } set { this.parentFolder = value; } }
		internal List<DictationLib.LogReference> LogList { get { return this.logList; } set { this.logList = value; } }
		#endregion
	}
}
