/*
 * Reads and writes three dictation folder settings in a shared XmlDocument through fixed XPath
 * expressions. The Dictation element's text holds the dictation path, and its group and fixed
 * attributes hold the paths beneath it. Each property hands its XPath to the inherited getValue
 * and setValue.
 */
using System.Xml;
using System.IO;

namespace OptionManagement
{
    public class CfgFdRootFolder : XmlData
	{
		#region XPath

        private const string strDictationXPath = @"/RootFolder/Dictation";
		private const string strDictationGroupXPath = @"/RootFolder/Dictation/@group";
		/// <summary>
		/// The strDictationUser property works on the fixed attribute, not on an attribute named
		/// user.
		/// </summary>
		private const string strDictationUserXPath = @"/RootFolder/Dictation/@fixed";

		#endregion

		#region properties

        /// <summary>
        /// Path voor de dictaten
        /// </summary>
		public string strDictation 
		{
            get { return this.getValue(strDictationXPath); }
			set { this.setValue(strDictationXPath, value.ToString()); }
		}

        /// <summary>
        /// Path onder dictation voor groups
        /// </summary>
		public string strDictationGroup 
		{
			get { return this.getValue(strDictationGroupXPath); }
			set { this.setValue(strDictationGroupXPath, value); }
		}

        /// <summary>
        /// Path onder dictation voor fixed
        /// </summary>
		public string strDictationUser 
		{
			get { return this.getValue(strDictationUserXPath); }
			set { this.setValue(strDictationUserXPath, value); }
		}
		#endregion

		#region ConstructorDestructor
		/// <summary>
		/// The document goes to the base class, which the properties use for every read and write.
		/// </summary>
		public CfgFdRootFolder(XmlDocument xmlDoc) : base(xmlDoc){}
		#endregion
    }
}
