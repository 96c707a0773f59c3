/*
 * Holds one settable list of UtilityLib.AdaptationItem entries. Nothing here creates the list, so
 * DictationList stays null until a caller assigns it.
 */
using System.Collections.Generic;
using UtilityLib = DSS.UtilityLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class AdaptationParam
	{
		private List<UtilityLib.AdaptationItem> dictationList;

		#region Æt‚ľċˆÚćł
		internal List<UtilityLib.AdaptationItem> DictationList{get{return this.dictationList;}set{this.dictationList = value;}}
		#endregion
	}
}
