/*
 * Builds the XML request for list_groups, carrying the user type chosen at construction.
 * RSCommunicator.ListGroupProfiles sends it and parses the grouplist data object of the reply.
 */
using System.Text;

namespace SOLLATRA.RepositoryServiceCommunicator.Command
{
    /// <summary>
    /// class of [list_groups] command
    /// </summary>
    class CommandListGroups : IRSCommand
    {
        private const int version = 1;
        private UserType userType;

        internal CommandListGroups(UserType type)
        {
            userType = type;
        }

        public string BuildCommandEntityBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            sb.AppendLine("<repo_service>");
            sb.AppendLine("  <request command=\"list_groups\" version=\"" + version.ToString() + "\"/>");
            sb.AppendLine("  <data>");
            // The type element holds userType's ToString text as it stands. It is not XML-escaped,
            // unlike the free-text fields in the other commands.
            sb.AppendLine("    <type>" + userType.ToString() + "</type>");
            sb.AppendLine("  </data>");
            sb.AppendLine("</repo_service>");
            return sb.ToString();
        }
    }
}
