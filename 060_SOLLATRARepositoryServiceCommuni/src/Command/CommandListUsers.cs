/*
 * Builds the XML request for list_users from a user type and an optional group name.
 * RSCommunicator.ListUserProfiles sends it and parses the userlist data object of the reply.
 */
using System.Security;
using System.Text;

namespace SOLLATRA.RepositoryServiceCommunicator.Command
{
    /// <summary>
    /// class of [list_users] command
    /// </summary>
    class CommandListUsers : IRSCommand
    {
        private const int version = 1;
        private string group;
        private UserType userType;

        internal CommandListUsers(UserType type, string groupName)
        {
            userType = type;
            group = groupName;
        }

        public string BuildCommandEntityBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            sb.AppendLine("<repo_service>");
            sb.AppendLine("  <request command=\"list_users\" version=\"" + version.ToString() + "\"/>");
            sb.AppendLine("  <data>");
            sb.AppendLine("    <type>" + userType.ToString() + "</type>");
            // A null group name leaves the group element out, so the request is not narrowed to
            // one group. An empty string still writes an empty group element.
            if (group != null)
            {
                sb.AppendLine("    <group>" + SecurityElement.Escape(group) + "</group>");
            }
            sb.AppendLine("  </data>");
            sb.AppendLine("</repo_service>");
            return sb.ToString();
        }
    }
}
