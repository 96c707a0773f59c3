/*
 * Describes an import of plain file path strings into one destination folder. Its options are an
 * extension list, job-data editing, deletion of originals with optional confirmation, deletion of
 * locked files, auto-renaming with a format and separator, and a rule list. It repeats many
 * options of DownloadDictationParam but takes file paths instead of folder and dictation
 * references. No field has an initializer, so flags start false, the separator starts at 0 and
 * lists are null.
 */
using System.Collections;
using System.Collections.Generic;
using FolderLib = DSS.FolderLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class ImportDictationParam
	{
		private FolderLib.FolderReference destFolder;
		private List<string> srcFileList;
		private List<string> exetensions;
		private bool jobDataEdit;
		private bool originalDelete;
		private bool originalDeleteConfirm;
		private bool deleteLockedFile;
		private bool autoRename;
		/// <summary>
		/// An untyped ArrayList, so entries must be cast on read; it is null until assigned.
		/// </summary>
		private ArrayList renameFormat;
		private uint renameFormatSeparator;
		/// <summary>
		/// Also an untyped ArrayList and null until set; its element type is not fixed by this
		/// class.
		/// </summary>
		private ArrayList ruleList;

		#region Æt‚ľċˆÚćCµ¸ł
		internal FolderLib.FolderReference DestFolder { get { return this.destFolder; } set { this.destFolder = value; } }
		internal List<string> SourceFileList { get { return this.srcFileList; } set { this.srcFileList = value; } }
		internal List<string> Exetensions { get { return this.exetensions; } set { this.exetensions = value; } }
		internal bool JobDataEdit { get { return this.jobDataEdit; } set { this.jobDataEdit = value; } }
		internal bool OriginalDelete { get { return this.originalDelete; } set { this.originalDelete = value; } }
		internal bool OriginalDeleteConfirm { get { return this.originalDeleteConfirm; } set { this.originalDeleteConfirm = value; } }
		internal bool DeleteLockedFile { get { return this.deleteLockedFile; } set { this.deleteLockedFile = value; } }
		internal bool AutoRename { get { return this.autoRename; } set { this.autoRename = value; } }
		internal ArrayList RenameFormat { get { return this.renameFormat; } set { this.renameFormat = value; } }
		internal uint RenameFormatSeparator { get { return this.renameFormatSeparator; } set { this.renameFormatSeparator = value; } }
		internal ArrayList RuleList { get { return this.ruleList; } set { this.ruleList = value; } }
		#endregion
	}
}
