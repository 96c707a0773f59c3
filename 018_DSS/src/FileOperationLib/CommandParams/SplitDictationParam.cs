/*
 * Describes splitting one dictation in a folder at an integer position into outputs whose names
 * come from a queue, using a chosen audio format. All references start null and the position
 * starts at 0.
 */
using System.Collections.Generic;
using DictationLib = DSS.DictationLib;
using FolderLib = DSS.FolderLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class SplitDictationParam
	{
		private OptionManagement.AudioFormat audioFormat = OptionManagement.AudioFormat.OnlyOneStream;
		private FolderLib.FolderReference folder;
		private DictationLib.DictationReference dictation;
		/// <summary>
		/// A Queue, so names are handed out in first-in, first-out order; it is null until a caller
		/// assigns it.
		/// </summary>
		private Queue<string> fileNames;
		/// <summary>
		/// Reads 0 until assigned. This class sets no unit or range for the position.
		/// </summary>
		private int splitPosition;

		#region Æt‚ľċˆÚćCµ¸ł
		internal FolderLib.FolderReference Folder { get { return this.folder; } set { this.folder = value; } }
		internal DictationLib.DictationReference Dictation { get { return this.dictation; } set { this.dictation = value; } }
		internal Queue<string> FileNames { get { return this.fileNames; } set { this.fileNames = value; } }
		internal int SplitPosition { get { return this.splitPosition; } set { this.splitPosition = value; } }
		internal OptionManagement.AudioFormat AudioFormat { get { return this.audioFormat; } set { this.audioFormat = value; } }
		#endregion
	}
}
