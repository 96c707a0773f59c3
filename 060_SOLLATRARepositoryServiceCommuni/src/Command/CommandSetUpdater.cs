/*
 * Builds the XML request for set_updater_repository, sending the updater path passed to
 * RSCommunicator.SetUpdaterFullPath. The path is the only data field.
 */
using System.Security;
using System.Text;

namespace SOLLATRA.RepositoryServiceCommunicator.Command
{
    /// <summary>
    /// class of [set_updater_repository] command
    /// </summary>
    class CommandSetUpdater : IRSCommand
    {
        private const int version = 1;
        private string updaterPath;

        internal CommandSetUpdater(string path)
        {
            updaterPath = path;
        }

        public string BuildCommandEntityBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            sb.AppendLine("<repo_service>");
            sb.AppendLine("  <request command=\"set_updater_repository\" version=\"" + version.ToString() + "\"/>");
            sb.AppendLine("  <data>");
            // The path is XML-escaped, so an ampersand in a folder name is sent as &amp; and the
            // element stays well formed.
            sb.AppendLine("    <path>" + SecurityElement.Escape(updaterPath) + "</path>");
            sb.AppendLine("  </data>");
            sb.AppendLine("</repo_service>");
            return sb.ToString();
        }
    }
}
