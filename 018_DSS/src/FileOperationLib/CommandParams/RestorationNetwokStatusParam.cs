/*
 * Holds a single target folder reference, which is null until assigned.
 */
using FolderLib = DSS.FolderLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class RestorationNetwokStatusParam
	{
		private FolderLib.FolderReference targetFolder;

		internal FolderLib.FolderReference TargetFolder { get { return this.targetFolder; } set { this.targetFolder = value; } }
	}
}
