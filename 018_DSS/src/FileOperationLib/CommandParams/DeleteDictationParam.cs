/*
 * Pairs a parent folder and a list of dictation references with the kind of deletion to apply. The
 * folder and the list are null until set, and nothing here checks that the dictations belong to
 * the folder.
 */
using System.Collections.Generic;
using DictationLib = DSS.DictationLib;
using FolderLib = DSS.FolderLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class DeleteDictationParam
	{
		/// <summary>
		/// Backs DeleteKind. It starts at DeleteKinds.Unknown, so a request whose kind was never
		/// chosen can be told apart from one that was.
		/// </summary>
		private DeleteKinds keyStatus = DeleteKinds.Unknown;
		private FolderLib.FolderReference parentFolder;
		private List<DictationLib.DictationReference> dictationList;

		#region Æt‚ľċˆÚćCµ¸ł
		internal FolderLib.FolderReference ParentFolder { get { return this.parentFolder; } set { this.parentFolder = value; } }
		internal List<DictationLib.DictationReference> DictationList { get { return this.dictationList; } set { this.dictationList = value; } }
		internal DeleteKinds DeleteKind { get { return this.keyStatus; } set { this.keyStatus = value; } }
		#endregion
	}
}
