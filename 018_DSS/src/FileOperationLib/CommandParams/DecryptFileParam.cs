/*
 * Names one folder plus two separate lists, one of dictation references and one of document
 * references. Its shape matches EncryptFileParam field for field. The class creates neither list
 * and checks nothing, so either list may still be null when read.
 */
using System.Collections.Generic;
using DictationLib = DSS.DictationLib;
using FolderLib = DSS.FolderLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class DecryptFileParam
	{
		private FolderLib.FolderReference folder;
		private List<DictationLib.DictationReference> dictationList;
		private List<DictationLib.DocumentReference> documentList;

		#region Æt‚ľċˆÚćCµ¸ł
		internal FolderLib.FolderReference Folder { get { return this.folder; } set { this.folder = value; } }
		internal List<DictationLib.DictationReference> DictationList { get { return this.dictationList; } set { this.dictationList = value; } }
		internal List<DictationLib.DocumentReference> DocumentList { get { return this.documentList; } set { this.documentList = value; } }
		#endregion
	}
}
