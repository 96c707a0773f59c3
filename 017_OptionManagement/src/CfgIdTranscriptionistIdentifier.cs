/*
 * Identifier for the transcriptionist user, using the /Transcriptionist XPaths and the
 * TranscriptionInformation status section, with user type Transcriptionist.
 */
using System.Xml;

namespace OptionManagement
{
    public class CfgIdTranscriptionistIdentifier : CfgIdIdentifier
    {
        private const string strTranscInfo = "TranscriptionInformation";

        public CfgIdTranscriptionistIdentifier(XmlDocument xmlDoc, XmlDocument xmlRootDoc)
            : base(xmlDoc, "/Transcriptionist", strTranscInfo, xmlRootDoc)
        {
            userType = UserType.Transcriptionist;
        }
    }
}
