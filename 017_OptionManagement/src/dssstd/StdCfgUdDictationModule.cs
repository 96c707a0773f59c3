/*
 * Overrides the two dictation module update group and user properties of CfgUdDictationModule so
 * that both always read as an empty string and discard any value set; the constructor only
 * forwards the document.
 */
using System.Xml;
using DSSLogger;

namespace OptionManagement.dssstd
{
    internal class StdCfgUdDictationModule : CfgUdDictationModule
    {
        public StdCfgUdDictationModule( XmlDocument xDoc ) : base( xDoc )
        {
        }

        /// <summary>
        /// 設定改者群
        /// </summary>
        public override string strDictationModuleUpdateGroup
        {
            get { return ""; }
            set { }
        }

        /// <summary>
        /// 設定改者個人
        /// </summary>
        public override string strDictationModuleUpdateUser
        {
            get { return ""; }
            set { }
        }
    }
}
