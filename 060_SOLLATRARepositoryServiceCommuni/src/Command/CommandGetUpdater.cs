/*
 * Builds the fixed XML request that RSCommunicator.GetUpdaterFullPath sends. That method takes the
 * reply's path data object as the updater path and treats an empty one as an error.
 */
using System.Text;

namespace SOLLATRA.RepositoryServiceCommunicator.Command
{
    /// <summary>
    /// class of [get_updater_repository] command
    /// </summary>
    class CommandGetUpdater : IRSCommand
    {
        private const int version = 1;

        internal CommandGetUpdater()
        {
        }

        public string BuildCommandEntityBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            sb.AppendLine("<repo_service>");
            sb.AppendLine("  <request command=\"get_updater_repository\" version=\"" + version.ToString() + "\"/>");
            // The request takes no parameters, so data is an empty self-closing element.
            sb.AppendLine("  <data/>");
            sb.AppendLine("</repo_service>");
            return sb.ToString();
        }
    }
}
