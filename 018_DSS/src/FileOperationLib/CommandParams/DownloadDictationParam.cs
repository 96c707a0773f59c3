/*
 * Collects the options for a dictation download: source and destination folder lists, an optional
 * specific folder, the dictations, job-data editing, renaming, deletion of originals, rule
 * settings and auto-download selection. Each option is a plain get/set pair with no validation, so
 * callers must keep related values consistent, such as the source and destination lists. Only
 * Effect and ShowComplete start from set values. Every other flag is false, RenameFormatSeparator
 * is 0 and all references are null until assigned.
 */
using System.Collections;
using System.Collections.Generic;
using DictationLib = DSS.DictationLib;
using FolderLib = DSS.FolderLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class DownloadDictationParam
	{
		/// <summary>
		/// Starts at EFFECT_NONE explicitly, whereas the matching field in CopyDictationParam has
		/// no initializer.
		/// </summary>
		private CopyEffect effect = CopyEffect.EFFECT_NONE;
		private List<FolderLib.FolderReference> srcFolderList;
		private List<FolderLib.FolderReference> destFolderList;
		private FolderLib.FolderReference specificFolder;
		private List<DictationLib.DictationReference> dictationList;
		private bool jobDataEdit;
		private bool autoRename;
		/// <summary>
		/// An untyped ArrayList, as is ruleList. Its element type is not fixed here, so readers
		/// must cast each entry, and it is null until set.
		/// </summary>
		private ArrayList renameFormat;
		/// <summary>
		/// Unsigned, so it cannot hold a negative value; it reads 0 until assigned.
		/// </summary>
		private uint renameFormatSeparator;
		private bool originalDelete;
		private bool originalDeleteConfirm;
		private bool dataLossPrevention;
		private bool deleteLockedFile;
		private ArrayList ruleList;
		private bool selectDictationWithAutoDownload;
		private bool downloadAllFiles;
		private bool advancedDownload;
		/// <summary>
		/// The only flag that starts true, so a request built without touching ShowComplete keeps
		/// it on.
		/// </summary>
		private bool showComplete = true;

		#region Æt‚ľċˆÚćCµ¸ł
		internal List<FolderLib.FolderReference> SourceFolderList { get { return this.srcFolderList; } set { this.srcFolderList = value; } }
		internal List<FolderLib.FolderReference> DestFolderList { get { return this.destFolderList; } set { this.destFolderList = value; } }
		internal FolderLib.FolderReference SpecificFolder { get { return this.specificFolder; } set { this.specificFolder = value; } }
		internal List<DictationLib.DictationReference> DictationList { get { return this.dictationList; } set { this.dictationList = value; } }
		internal bool JobDataEdit { get { return this.jobDataEdit; } set { this.jobDataEdit = value; } }
		internal bool AutoRename { get { return this.autoRename; } set { this.autoRename = value; } }
		internal ArrayList RenameFormat { get { return this.renameFormat; } set { this.renameFormat = value; } }
		internal uint RenameFormatSeparator { get { return this.renameFormatSeparator; } set { this.renameFormatSeparator = value; } }
		internal bool OriginalDelete { get { return this.originalDelete; } set { this.originalDelete = value; } }
		internal bool DataLossPrevention { get { return this.dataLossPrevention; } set { this.dataLossPrevention = value; } }
		internal bool OriginalDeleteConfirm { get { return this.originalDeleteConfirm; } set { this.originalDeleteConfirm = value; } }
		internal bool DeleteLockedFile { get { return this.deleteLockedFile; } set { this.deleteLockedFile = value; } }
		internal ArrayList RuleList { get { return this.ruleList; } set { this.ruleList = value; } }
		internal bool SelectDictationWithAutoDownload { get { return this.selectDictationWithAutoDownload; } set { this.selectDictationWithAutoDownload = value; } }
		internal CopyEffect Effect { get { return this.effect; } set { this.effect = value; } }
		internal bool DownloadAllFiles { get { return this.downloadAllFiles; } set { this.downloadAllFiles = value; } }
		internal bool AdvancedDownload { get { return this.advancedDownload; } set { this.advancedDownload = value; } }
		internal bool ShowComplete { get { return showComplete; } set { this.showComplete = value; } }
		#endregion
	}
}
