namespace OptionManagement
{
    /// <summary>
    /// One author ID of the author list (Author/AuthorList/AuthorIDList/AuthorID)
    /// </summary>
    public class CfgWfAuthorID
    {
        /// <summary>The values of TransferToDevice as the device settings keep them</summary>
        public enum TransferToDevice : uint
        {
            Off,
            On,
        }

        /// <summary>Author ID</summary>
        public string strId { get; set; }

        /// <summary>Priority</summary>
        public uint uiPriority { get; set; }

        /// <summary>Transferred to the recorder</summary>
        public uint uiTransferToDevice { get; set; }

        /// <summary>Notification to this author</summary>
        public uint uiNotification { get; set; }
    }
}
