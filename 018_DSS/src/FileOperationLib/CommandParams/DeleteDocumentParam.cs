/*
 * Pairs a parent folder with a list of document references. Both stay null until assigned, and
 * unlike DeleteDictationParam there is no delete-kind setting.
 */
using System.Collections.Generic;
using DictationLib = DSS.DictationLib;
using FolderLib = DSS.FolderLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class DeleteDocumentParam
	{
		private FolderLib.FolderReference parentFolder;
		private List<DictationLib.DocumentReference> documentList;

		#region Æt‚ľċˆÚćCµ¸ł
		internal FolderLib.FolderReference ParentFolder { get { return this.parentFolder; } set { this.parentFolder = value; } }
		internal List<DictationLib.DocumentReference> DocumentList { get { return this.documentList; } set { this.documentList = value; } }
		#endregion
	}
}
