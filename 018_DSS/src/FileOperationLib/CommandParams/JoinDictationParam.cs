/*
 * Describes joining several dictations from one folder into a single output named by FileName,
 * with a chosen audio format. The order of DictationList is kept as a List, and nothing here
 * checks that it holds at least two entries.
 */
using System.Collections.Generic;
using DictationLib = DSS.DictationLib;
using FolderLib = DSS.FolderLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class JoinDictationParam
	{
		/// <summary>
		/// Starts at OnlyOneStream, the same default used by ConvertDictationParam and
		/// SplitDictationParam.
		/// </summary>
		private OptionManagement.AudioFormat audioFormat = OptionManagement.AudioFormat.OnlyOneStream;
		private FolderLib.FolderReference folder;
		private List<DictationLib.DictationReference> dictationList;
		private string fileName;

		#region Æt‚ľċˆÚćCµ¸ł
		internal FolderLib.FolderReference Folder { get { return this.folder; } set { this.folder = value; } }
		internal List<DictationLib.DictationReference> DictationList { get { return this.dictationList; } set { this.dictationList = value; } }
		internal string FileName { get { return this.fileName; } set { this.fileName = value; } }
		internal OptionManagement.AudioFormat AudioFormat { get { return this.audioFormat; } set { this.audioFormat = value; } }
		#endregion
	}
}
