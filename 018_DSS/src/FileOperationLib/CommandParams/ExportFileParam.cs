/*
 * Describes an export: a source folder, separate source lists of dictations and documents, and a
 * destination folder given as a string path rather than a FolderReference. It also says whether
 * originals are deleted and with which DeleteKinds value. OriginalDelete starts false, DeleteKind
 * starts Unknown, and the references are null until set.
 */
using System.Collections.Generic;
using DictationLib = DSS.DictationLib;
using FolderLib = DSS.FolderLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class ExportFileParam
	{
		/// <summary>
		/// Starts at DeleteKinds.Unknown, matching the default used by ConvertDictationParam and
		/// DeleteDictationParam.
		/// </summary>
		private DeleteKinds deleteKind = DeleteKinds.Unknown;
		private FolderLib.FolderReference srcFolder;
		private List<DictationLib.DictationReference> srcDictationList;
		private List<DictationLib.DocumentReference> srcDocumentList;
		private string destFolder;
		private bool originalDelete;

		#region Æt‚ľċˆÚćCµ¸ł
		internal FolderLib.FolderReference SourceFolder { get { return this.srcFolder; } set { this.srcFolder = value; } }
		internal List<DictationLib.DictationReference> SourceDictationList { get { return this.srcDictationList; } set { this.srcDictationList = value; } }
		internal List<DictationLib.DocumentReference> SourceDocumentList { get { return this.srcDocumentList; } set { this.srcDocumentList = value; } }
		internal string DestFolder { get { return this.destFolder; } set { this.destFolder = value; } }
		internal bool OriginalDelete { get { return this.originalDelete; } set { this.originalDelete = value; } }
		internal DeleteKinds DeleteKind { get { return this.deleteKind; } set { this.deleteKind = value; } }
		#endregion
	}
}
