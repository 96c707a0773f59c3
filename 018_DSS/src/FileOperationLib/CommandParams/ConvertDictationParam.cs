/*
 * Bundles the inputs for converting a set of dictations: the parent folder, the dictation
 * references, a destination path as a string, the target audio format, and whether and how
 * originals are deleted. Only AudioFormat and DeleteKind start from explicit values. The folder,
 * the list and the path stay null until set, and OriginalDelete starts false.
 */
using System.Collections.Generic;
using DictationLib = DSS.DictationLib;
using FolderLib = DSS.FolderLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class ConvertDictationParam
	{
		private OptionManagement.AudioFormat audioFormat = OptionManagement.AudioFormat.OnlyOneStream;
		private DeleteKinds deleteKind = DeleteKinds.Unknown;
		private FolderLib.FolderReference parentFolder;
		private List<DictationLib.DictationReference> dictationList;
		private string destPath;
		/// <summary>
		/// Backs the OriginalDelete property; no property is named after this field.
		/// </summary>
		private bool deleteFile;
		
		#region  Æt‚ľċˆÚćCµ¸ł
		internal FolderLib.FolderReference ParentFolder { get { return this.parentFolder; } set { this.parentFolder = value; } }
		internal List<DictationLib.DictationReference> DictationList { get { return this.dictationList; } set { this.dictationList = value; } }
		internal string DestPath { get { return this.destPath; } set { this.destPath = value; } }
		internal OptionManagement.AudioFormat AudioFormat { get { return this.audioFormat; } set { this.audioFormat = value; } }
		internal bool OriginalDelete { get { return this.deleteFile; } set { this.deleteFile = value; } }
		internal DeleteKinds DeleteKind { get { return this.deleteKind; } set { this.deleteKind = value; } }
		#endregion
	}
}
