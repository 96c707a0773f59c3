/*
 * Builds the fixed XML request that RSCommunicator.CheckServiceState sends to query the repository
 * service state. No input changes its output.
 */
using System.Text;

namespace SOLLATRA.RepositoryServiceCommunicator.Command
{
    /// <summary>
    /// class of [check_service_state] command
    /// </summary>
    class CommandCheckServiceState : IRSCommand
    {
        private const int version = 1;

        internal CommandCheckServiceState()
        {
        }

        public string BuildCommandEntityBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            sb.AppendLine("<repo_service>");
            // The command attribute written here is get_rs_state. The version attribute comes from
            // the constant, so the element reads version="1".
            sb.AppendLine("  <request command=\"get_rs_state\" version=\"" + version.ToString() + "\"/>");
            sb.AppendLine("  <data/>");
            sb.AppendLine("</repo_service>");
            return sb.ToString();
        }
    }
}
