/*
 * Builds the XML request for read_group_profile, naming the target profile and whether the server
 * should lock it. RSCommunicator.ReadGroupProfile passes false. ReadGroupProfileWithLock passes
 * true and keeps the lockid from the reply.
 */
using System.Security;
using System.Text;

namespace SOLLATRA.RepositoryServiceCommunicator.Command
{
    /// <summary>
    /// class of [read_group_profile] command
    /// </summary>
    class CommandReadGroupProfile : IRSCommand
    {
        private const int version = 1;
        private string target;
        private bool locked;

        internal CommandReadGroupProfile(string profileName, bool needLock)
        {
            target = profileName;
            locked = needLock;
        }

        public string BuildCommandEntityBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            sb.AppendLine("<repo_service>");
            sb.AppendLine("  <request command=\"read_group_profile\" version=\"" + version.ToString() + "\"/>");
            sb.AppendLine("  <data>");
            // The profile name goes through SecurityElement.Escape, so characters such as < or &
            // become entity references and the XML stays well formed.
            sb.AppendLine("    <target>" + SecurityElement.Escape(target) + "</target>");
            sb.AppendLine("    <lock>" + (locked ? "Yes" : "No") + "</lock>");
            sb.AppendLine("  </data>");
            sb.AppendLine("</repo_service>");
            return sb.ToString();
        }
    }
}
