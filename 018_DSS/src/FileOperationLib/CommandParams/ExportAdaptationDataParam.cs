/*
 * Pairs one source dictation reference with a destination folder. The destination is given as a
 * string path, not a FolderReference, and both values are null until set.
 */
using DictationLib = DSS.DictationLib;
using FolderLib = DSS.FolderLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class ExportAdaptationDataParam
	{
		private DictationLib.DictationReference srcDictationRef;
		private string destFolderPath;

		#region Æt‚ľċˆÚćCµ¸ł
		internal DictationLib.DictationReference SourceDictationRef { get { return this.srcDictationRef; } set { this.srcDictationRef = value; } }
		internal string DestFolderPath { get { return this.destFolderPath; } set { this.destFolderPath = value; } }
		#endregion
	}
}
