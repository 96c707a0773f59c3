/*
 * Builds the XML request for unlock_profile from a lock ID. RSCommunicator.UnlockProfile takes
 * that ID from a ProfileLockInfo returned by a read-with-lock call. It treats reply code 1 as a
 * profile that was not locked.
 */
using System.Security;
using System.Text;

namespace SOLLATRA.RepositoryServiceCommunicator.Command
{
    /// <summary>
    /// class of [unlock_profile] command
    /// </summary>
    class CommandUnlockProfile : IRSCommand
    {
        private const int version = 1;
        private string strLockID;

        internal CommandUnlockProfile(string strLockid)
        {
            strLockID = strLockid;
        }

        public string BuildCommandEntityBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            sb.AppendLine("<repo_service>");
            sb.AppendLine("  <request command=\"unlock_profile\" version=\"" + version.ToString() + "\"/>");
            sb.AppendLine("  <data>");
            // The lock ID is escaped before being placed in the lockid element.
            sb.AppendLine("    <lockid>" + SecurityElement.Escape(strLockID) + "</lockid>");
            sb.AppendLine("  </data>");
            sb.AppendLine("</repo_service>");
            return sb.ToString();
        }
    }
}
