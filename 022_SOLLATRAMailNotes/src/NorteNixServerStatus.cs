using System;

namespace SOLLATRA.Mail.Notes
{
    /// <summary>
    /// Status for Domino server, holds the database handles etc...
    /// </summary>
    internal unsafe class NorteNixServerStatus
    {
        /// <summary>
        /// Server name for the current session.
        /// </summary>
        public string csServerName;
        /// <summary>
        /// Mail server relative path.  
        /// </summary>
        public string csMailFilePath;
        /// <summary>
        /// Mail box relative path. 
        /// </summary>
        public string csMailBoxPath;
        /// <summary>
        /// Sender display name.
        /// </summary>
        public string csFrom;
        /// <summary>
        /// STM note ID.
        /// </summary>
        public UInt32 noteID;
        /// <summary>
        /// Adress box base handle.
        /// </summary>
        public void* hTmpAdrBookDB;
        /// <summary>
        /// MailFile handle.
        /// </summary>
        public void* hMailFileDB;
        /// <summary>
        /// MailBox handle.
        /// </summary>
        public void* hMailBoxDB;
    }
}
