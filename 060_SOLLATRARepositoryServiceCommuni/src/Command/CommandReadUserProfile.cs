/*
 * Builds the XML request for read_user_profile from an XML-escaped target profile name and a lock
 * flag. RSCommunicator.ReadUserProfile passes false. ReadUserProfileWithLock passes true and wraps
 * the reply's lockid in a ProfileLockInfo.
 */
using System.Security;
using System.Text;

namespace SOLLATRA.RepositoryServiceCommunicator.Command
{
    /// <summary>
    /// class of [read_user_profile] command
    /// </summary>
    class CommandReadUserProfile : IRSCommand
    {
        private const int version = 1;
        private string target;
        private bool locked;

        internal CommandReadUserProfile(string profileName, bool needLock)
        {
            target = profileName;
            locked = needLock;
        }

        public string BuildCommandEntityBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            sb.AppendLine("<repo_service>");
            sb.AppendLine("  <request command=\"read_user_profile\" version=\"" + version.ToString() + "\"/>");
            sb.AppendLine("  <data>");
            sb.AppendLine("    <target>" + SecurityElement.Escape(target) + "</target>");
            // The lock flag is sent as the text Yes or No; for example, needLock true gives
            // <lock>Yes</lock>.
            sb.AppendLine("    <lock>" + (locked ? "Yes" : "No") + "</lock>");
            sb.AppendLine("  </data>");
            sb.AppendLine("</repo_service>");
            return sb.ToString();
        }
    }
}
