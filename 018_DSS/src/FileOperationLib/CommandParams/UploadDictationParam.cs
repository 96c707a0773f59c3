/*
 * Describes an upload from a source folder to a destination folder. The items are given both as
 * dictation references and as plain file path strings. The copy effect and auto-rename flag are
 * also included. Effect starts at EFFECT_NONE, AutoRename is false, and the folders and lists are
 * null until set.
 */
using System.Collections.Generic;
using DictationLib = DSS.DictationLib;
using FolderLib = DSS.FolderLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class UploadDictationParam
	{
		private CopyEffect effect = CopyEffect.EFFECT_NONE;
		private FolderLib.FolderReference srcFolder;
		private FolderLib.FolderReference destFolder;
		private List<DictationLib.DictationReference> dictationList;
		private List<string> fileList;
		private bool autoRename;

		#region Æt‚ľċˆÚćCµ¸ł
		internal FolderLib.FolderReference SourceFolder { get { return this.srcFolder; } set { this.srcFolder = value; } }
		internal FolderLib.FolderReference DestFolder { get { return this.destFolder; } set { this.destFolder = value; } }
		internal List<DictationLib.DictationReference> DictationList { get { return this.dictationList; } set { this.dictationList = value; } }
		internal List<string> FileList { get { return this.fileList; } set { this.fileList = value; } }
		internal CopyEffect Effect { get { return this.effect; } set { this.effect = value; } }
		internal bool AutoRename { get { return this.autoRename; } set { this.autoRename = value; } }
		#endregion
	}
}
