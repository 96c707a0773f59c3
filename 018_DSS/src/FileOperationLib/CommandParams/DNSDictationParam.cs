/*
 * Holds one settable list of UtilityLib.VoiceRecognitionItem entries, which stays null until a
 * caller assigns DictationList.
 */
using System.Collections.Generic;
using UtilityLib = DSS.UtilityLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class DNSDictationParam
	{
		private List<UtilityLib.VoiceRecognitionItem> dictationList;

		#region Æt‚ľċˆÚćł
		internal List<UtilityLib.VoiceRecognitionItem> DictationList { get { return this.dictationList; } set { this.dictationList = value; } }
		#endregion
	}
}
