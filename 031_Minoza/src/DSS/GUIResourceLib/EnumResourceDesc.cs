/*
 * An int enum of 25 members that run without gaps from 940000 to 940024.
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the descriptions of the folder property page.
    /// </summary>
    public enum EnumResourceDesc
    {
        /// <summary>
        /// Each value is exactly 1000 above the EnumResourceName member on the same setting. For
        /// example, FolderEncryption is 940005 and Encryption is 939005, and FolderNotification is
        /// 940024 and Notification is 939024.
        /// </summary>
        GeneralSize = 940000,
        GeneralSizesat = 940001,
        GeneralContains = 940002,
        GeneralCreatedDate = 940003,
        EnabledKoment = 940004,
        FolderEncryption = 940005,
        FolderNameKoment = 940006,
        FolderOwnershipKoment = 940007,
        FolderPasswordKoment = 940008,
        PasstoEdit = 940009,
        SupportDocumentType = 940010,
        SynchronizeFolderName = 940011,
        AutomaticDownloadKOMENT = 940012,
        FolderBackup = 940013,
        AutomaticQueueToWaitingListKOMENT = 940014,
        FolderAutomaticCleaningKoment = 940015,
        FolderAutomaticConversionKoment = 940016,
        BackgroundSpeechRecognitionKoment = 940017,
        Adaptation_AutoRoutingKoment = 940018,
        FolderAutomaticPurgeKoment = 940019,
        FolderOperationSubmitEmailKoment = 940020,
        AutoSendViaEmailAlternativeKoment = 940021,
        FolderOperationSubmitFTPKoment = 940022,
        AutoSendViaFTPAlternativeKoment = 940023,
        FolderNotification = 940024,
    }
}
