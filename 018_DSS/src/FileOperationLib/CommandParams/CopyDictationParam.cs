/*
 * Carries a copy request as plain file path strings bound for one destination folder, together
 * with an extension list, a CopyEffect and an auto-rename flag. No field has an initializer. The
 * lists and the folder are therefore null, CopyEffect holds the enum's zero value and AutoRename
 * is false until a caller sets them.
 */
using System.Collections.Generic;
using FolderLib = DSS.FolderLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class CopyDictationParam
	{
		private FolderLib.FolderReference destFolder;
		private List<string> srcFileList;
		private List<string> exetensions;
		private CopyEffect effect;
		private bool autoRename;

		#region Æt‚ľċˆÚćCµ¸ł
		internal FolderLib.FolderReference DestFolder { get { return this.destFolder; } set { this.destFolder = value; } }
		internal List<string> SourceFileList { get { return this.srcFileList; } set { this.srcFileList = value; } }
		internal List<string> Exetensions { get { return this.exetensions; } set { this.exetensions = value; } }
		internal CopyEffect CopyEffect { get { return this.effect; } set { this.effect = value; } }
		internal bool AutoRename { get { return this.autoRename; } set { this.autoRename = value; } }
		#endregion
	}
}
