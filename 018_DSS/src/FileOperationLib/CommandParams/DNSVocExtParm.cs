/*
 * Holds one settable list of UtilityLib.vocAdaptWord entries, exposed as WordList and null until
 * assigned.
 */
using System.Collections.Generic;
using UtilityLib = DSS.UtilityLib;

namespace DSS.FileOperationLib.CommandParams
{
	internal class DNSVocExtParm
	{
		private List<UtilityLib.vocAdaptWord> wordList;

		#region Æt‚ľċˆÚćł
		internal List<UtilityLib.vocAdaptWord> WordList{get{return this.wordList;}set{this.wordList = value;}}
		#endregion
	}
}
