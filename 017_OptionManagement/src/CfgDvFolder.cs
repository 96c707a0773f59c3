namespace OptionManagement
{
    /// <summary>
    /// One folder of the folder settings of a recorder (Element/FolderList/Folder)
    /// </summary>
    public class CfgDvFolder
    {
        /// <summary>Group lock</summary>
        public string strGroup { get; set; }

        /// <summary>User lock</summary>
        public string strUser { get; set; }

        /// <summary>Transfer lock</summary>
        public uint uiTransferLock { get; set; }

        /// <summary>Folder enabled</summary>
        public uint uiEnable { get; set; }

        /// <summary>Transfer of Enabled</summary>
        public uint uiEnableTransferValue { get; set; }

        /// <summary>Folder name</summary>
        public string strFolderName { get; set; }

        /// <summary>Transfer of the folder name</summary>
        public uint uiFolderNameTransferValue { get; set; }

        /// <summary>Worktype</summary>
        public string strWorkTypeName { get; set; }

        /// <summary>Transfer of the worktype</summary>
        public uint uiWorkTypeNameTransferValue { get; set; }

        /// <summary>Voice recognition</summary>
        public uint VoiceRecognition { get; set; }

        /// <summary>Transfer of the voice recognition</summary>
        public uint VoiceRecognitionTransferValue { get; set; }

        /// <summary>Auto lock</summary>
        public uint uiAutoLock { get; set; }

        /// <summary>Transfer of the auto lock</summary>
        public uint uiAutoLockTransferValue { get; set; }

        /// <summary>Encryption</summary>
        public uint uiEncryption { get; set; }

        /// <summary>Transfer of the encryption</summary>
        public uint uiEncryptionTransferValue { get; set; }

        /// <summary>Password</summary>
        public string strPassword { get; set; }

        /// <summary>Transfer of the password</summary>
        public uint uiPasswordTransferValue { get; set; }
    }
}
