/*
 * An int enum of 27 members that run without gaps from 939000 to 939026.
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the display names of the folder property page.
    /// </summary>
    public enum EnumResourceName
    {
        /// <summary>
        /// Members 939000 to 939024 sit exactly 1000 below the matching EnumResourceDesc member.
        /// Select (939025) and LabelSetDefault (939026) have no counterpart at 940025 or 940026.
        /// </summary>
        SizeDOT = 939000,
        SizeOnDiskDOT = 939001,
        Contents = 939002,
        Created = 939003,
        Enable = 939004,
        Encryption = 939005,
        Name = 939006,
        Ownership = 939007,
        Password = 939008,
        FolderPath = 939009,
        /// <summary>
        /// SupportDocumentType here is 939010, while EnumResourceDesc.SupportDocumentType is
        /// 940010, so the enum type decides which id is meant.
        /// </summary>
        SupportDocumentType = 939010,
        SychronizeDES = 939011,
        AutomaticDownloadDOT = 939012,
        Backup = 939013,
        AutomaticQueueToWaitingListDOT = 939014,
        AutomaticCleaning = 939015,
        AutomaticConversion = 939016,
        BackgroundSpeechRecognition = 939017,
        Adaptation_AutoRouting = 939018,
        AutomaticPurge = 939019,
        OperationSubmitEmail = 939020,
        AutoSendViaEmailAlternative = 939021,
        OperationSubmitFTP = 939022,
        AutoSendViaFTPAlternative = 939023,
        Notification = 939024,
        Select = 939025,
        LabelSetDefault = 939026,
    }
}
