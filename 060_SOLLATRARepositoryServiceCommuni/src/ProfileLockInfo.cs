namespace SOLLATRA.RepositoryServiceCommunicator
{
    /// <summary>
    /// class of Profile Lock information
    /// </summary>
    class ProfileLockInfo
    {
        /// <summary>
        /// Opaque lock token issued by the server when a profile is read with lock; it is handed
        /// back on write, delete and unlock.
        /// </summary>
        private string lockID;

        /// <summary>
        /// The id may be null or empty if the server reply carried no lockid.
        /// </summary>
        internal ProfileLockInfo(string id)
        {
            lockID = id;
        }

        internal string LockID
        {
            get { return lockID; }
        }
    }
}
