/*
 * Builds the XML request for set_redirect_rs, carrying the alternate address and port given to
 * RSCommunicator.SetRedirect. That method logs success or failure by the reply's result code.
 */
using System.Security;
using System.Text;

namespace SOLLATRA.RepositoryServiceCommunicator.Command
{
    /// <summary>
    /// class of [set_redirect_rs] command
    /// </summary>
    class CommandSetRedirect : IRSCommand
    {
        private const int version = 1;
        private string redirectAddress;
        private int redirectPort;

        internal CommandSetRedirect(string address, int port)
        {
            redirectAddress = address;
            redirectPort = port;
        }

        public string BuildCommandEntityBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            sb.AppendLine("<repo_service>");
            sb.AppendLine("  <request command=\"set_redirect_rs\" version=\"" + version.ToString() + "\"/>");
            sb.AppendLine("  <data>");
            // Only the address is escaped. The port is an int and is concatenated as its decimal
            // text, so 8080 gives <port>8080</port>.
            sb.AppendLine("    <address>" + SecurityElement.Escape(redirectAddress) + "</address>");
            sb.AppendLine("    <port>" + redirectPort + "</port>");
            sb.AppendLine("  </data>");
            sb.AppendLine("</repo_service>");
            return sb.ToString();
        }
    }
}
