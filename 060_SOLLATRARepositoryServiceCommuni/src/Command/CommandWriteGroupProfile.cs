/*
 * Builds the XML request for write_group_profile from a profile name, base64 profile content and
 * an optional lock ID. RSCommunicator.WriteGroupProfile takes the content from a local file
 * through UtilBase64.FileToBase64 and the ID from the ProfileLockInfo it is given.
 */
using System.Security;
using System.Text;

namespace SOLLATRA.RepositoryServiceCommunicator.Command
{
    /// <summary>
    /// class of [write_group_profile] command
    /// </summary>
    class CommandWriteGroupProfile : IRSCommand
    {
        private const int version = 1;
        private string target;
        private string b64Profile;
        private string lockID;

        internal CommandWriteGroupProfile(string profileName, string profileData, string id)
        {
            target = profileName;
            b64Profile = profileData;
            lockID = id;
        }

        public string BuildCommandEntityBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            sb.AppendLine("<repo_service>");
            sb.AppendLine("  <request command=\"write_group_profile\" version=\"" + version.ToString() + "\"/>");
            sb.AppendLine("  <data>");
            sb.AppendLine("    <target>" + SecurityElement.Escape(target) + "</target>");
            // A null or empty lock ID omits the lockid element. This is the form sent when
            // WriteGroupProfile receives no ProfileLockInfo.
            if (!string.IsNullOrEmpty(lockID))
            {
                sb.AppendLine("    <lockid>" + SecurityElement.Escape(lockID) + "</lockid>");
            }
            // The profile text is inserted unescaped; the base64 alphabet contains no character
            // that XML reserves.
            sb.AppendLine("    <profile>" + b64Profile + "</profile>");
            sb.AppendLine("  </data>");
            sb.AppendLine("</repo_service>");
            return sb.ToString();
        }
    }
}
