using System;
using Microsoft.Office.Interop.Outlook;

namespace LogTool
{
    /// <summary>
    /// Hands the log files to the user's mail program (Outlook) as a new mail, which the user
    /// addresses and sends.
    /// </summary>
    public class LogMailer
    {
        /// <summary>
        /// Opens a new mail of the default profile with the attachments. A failure (no mail program,
        /// no profile, a file that can't be read) is thrown to the caller.
        /// </summary>
        /// <param name="param">Mail parameter</param>
        public void Send(LogMailParam param)
        {
            Application application = new Application();
            NameSpace session = application.GetNamespace("MAPI");
            session.Logon(application.DefaultProfileName, Type.Missing, false, false);

            MailItem mail = (MailItem)application.CreateItem(OlItemType.olMailItem);
            foreach (string filePath in param.attachFileList)
            {
                mail.Attachments.Add(filePath, Type.Missing, Type.Missing, Type.Missing);
            }
            mail.Display(false);
        }
    }
}
