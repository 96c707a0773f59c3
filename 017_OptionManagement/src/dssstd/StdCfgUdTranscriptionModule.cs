/*
 * Makes the two transcription module update group and user properties of CfgUdTranscriptionModule
 * read as an empty string every time and drop any assigned value, leaving everything else to the
 * base class.
 */
using System.Xml;
using DSSLogger;

namespace OptionManagement.dssstd
{
    internal class StdCfgUdTranscriptionModule : CfgUdTranscriptionModule
    {
        public StdCfgUdTranscriptionModule( XmlDocument xDoc ) : base( xDoc )
        {
        }

        /// <summary>
        /// 設定改者群
        /// </summary>
        public override string strTranscriptionModuleUpdateGroup
        {
            get { return ""; }
            set { }
        }

        /// <summary>
        /// 設定改者個人
        /// </summary>
        public override string strTranscriptionModuleUpdateUser
        {
            get { return ""; }
            set { }
        }
    }
}
