using System.Collections.Generic;

namespace LogTool
{
    /// <summary>
    /// What LogMailer puts in the new mail.
    /// </summary>
    public class LogMailParam
    {
        // Paths of the files to attach
        public List<string> attachFileList = new List<string>();
    }
}
