/*
 * Loads a fixed set of folder-related icons from the GUI resource accessor into read-only fields,
 * then hands out those same Image objects on request. Callers usually reach it through
 * GetInstance, which builds one shared instance on first use and returns it afterwards, so the
 * resource loading runs once for that instance. GetFolderImage turns a FolderType and a
 * local/network flag into one of the cached images. The other getters return single icons that do
 * not depend on folder type: disabled, ownership, encrypted and rebuild.
 */
using DSS.FileOperationLib;
using DSS.GUIResourceLib;
using System.Drawing;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Holds every folder icon as an instance field, all filled by the constructor. The public
    /// constructor also lets code build separate instances that are not shared through GetInstance.
    /// </summary>
    public class FolderIcon
    {
        /// <summary>
        /// Most folder kinds come as a pair: a local image and a network image. GetFolderImage
        /// picks one of the pair based on its local argument.
        /// </summary>
        private readonly Image closeFolderAImage;
        private readonly Image closeFolderANetworkImage;

        private readonly Image closeFolderBImage;
        private readonly Image closeFolderBNetworkImage;

        private readonly Image closeFolderCImage;
        private readonly Image closeFolderCNetworkImage;

        private readonly Image closeFolderDImage;
        private readonly Image closeFolderDNetworkImage;

        private readonly Image closeFolderEImage;
        private readonly Image closeFolderENetworkImage;

        private readonly Image closeFolderFImage;
        private readonly Image closeFolderFNetworkImage;

        private readonly Image closeFolderGImage;
        private readonly Image closeFolderGNetworkImage;


        /// <summary>
        /// CustomFolder and SubFolder both resolve to this pair, so the two folder types always
        /// show the same icon.
        /// </summary>
        private readonly Image closeCustomFolderImage;
        private readonly Image closeCustomFolderNetworkImage;

        /// <summary>
        /// These three images are returned by their own getters rather than through GetFolderImage.
        /// </summary>
        private readonly Image disabledFolderImage;
        private readonly Image ownerShipImage;
        private readonly Image encryptedImage;

        /// <summary>
        /// The tray images that follow have no network variant, so GetFolderImage returns them
        /// whatever the local flag is. The authorTrayImage field is loaded by the constructor but
        /// is not returned by any method here.
        /// </summary>
        private readonly Image authorTrayImage;
        private readonly Image dictationTrayImage;
        private readonly Image downloadTrayImage;
        private readonly Image recordingTrayImage;

        /// <summary>
        /// One outbox image serves both DictationOutBox and DocumentOutBox, with no network
        /// variant.
        /// </summary>
        private readonly Image inboxImage;
        private readonly Image outboxFolderImage;
        private readonly Image emailFolderImage;
        private readonly Image ftpFolderImage;

        /// <summary>
        /// The constructor loads these from the same resource names as emailFolderImage and
        /// ftpFolderImage, so for email and FTP folders the local flag does not change which
        /// picture is shown.
        /// </summary>
        private readonly Image emailFolderNetworkImage;
        private readonly Image ftpFolderNetworkImage;


        private readonly Image sentItemsFolderImage;
        private readonly Image finishiedFolderImage;
        private readonly Image backupFolderImage;
        private readonly Image recycleBoxImage;

        private readonly Image documentTrayImage;
        private readonly Image myDocumentImage;

        /// <summary>
        /// Network counterparts for the sent, finished, backup, recycle, document-tray and
        /// my-document folder kinds.
        /// </summary>
        private readonly Image sentItemsFolderNetworkImage;
        private readonly Image finishiedFolderNetworkImage;
        private readonly Image backupFolderNetworkImage;
        private readonly Image recycleBoxNetworkImage;

        private readonly Image documentTrayNetworkImage;
        private readonly Image myDocumentNetworkImage;
        /// <summary>
        /// The transcriptionist tray has a single image with no network variant.
        /// </summary>
        private readonly Image transcriptionistTrayImage;
        private readonly Image forwordedImage;

        private readonly Image forwordedNetworkImage;
        private readonly Image deviceManagerImage;
        private readonly Image subRebuildXmlImage;
        private readonly Image adaptationImage;

        private readonly Image adaptationNetworkImage;
        private readonly Image adaptationForwardedImage;
        private readonly Image speechRecognitionImage;
        private readonly Image speechRecognitionQueueImage;

        private readonly Image speechRecognitionFinishedImage;
        private readonly Image adaptationWaitingListImage;
        private readonly Image adaptationWaitingListNetworkImage;

        /// <summary>
        /// Shared instance used by GetInstance. It stays null until the first GetInstance call and
        /// is never cleared in this class.
        /// </summary>
        private static FolderIcon folderIcon;

        /// <summary>
        /// Loads every icon in one pass, so the cost of reading all resources is paid up front when
        /// the instance is created, not when an icon is first requested. Each field is assigned
        /// exactly once here, which the readonly modifier requires.
        /// </summary>
        public FolderIcon()
        {
            closeFolderAImage = Accessor.GetImage("DM_TM_Icon_CloseFolderA_22");
            closeFolderANetworkImage = Accessor.GetImage("DM_TM_Icon_CloseFolderANetwork_22");
            closeFolderBImage = Accessor.GetImage("DM_TM_Icon_CloseFolderB_22");
            closeFolderBNetworkImage = Accessor.GetImage("DM_TM_Icon_CloseFolderBNetwork_22");
            closeFolderCImage = Accessor.GetImage("DM_TM_Icon_CloseFolderC_22");
            closeFolderCNetworkImage = Accessor.GetImage("DM_TM_Icon_CloseFolderCNetwork_22");
            closeFolderDImage = Accessor.GetImage("DM_TM_Icon_CloseFolderD_22");
            closeFolderDNetworkImage = Accessor.GetImage("DM_TM_Icon_CloseFolderDNetwork_22");
            closeFolderEImage = Accessor.GetImage("DM_TM_Icon_CloseFolderE_22");
            closeFolderENetworkImage = Accessor.GetImage("DM_TM_Icon_CloseFolderENetwork_22");
            closeFolderFImage = Accessor.GetImage("DM_TM_Icon_CloseFolderF_22");
            closeFolderFNetworkImage = Accessor.GetImage("DM_TM_Icon_CloseFolderFNetwork_22");
            closeFolderGImage = Accessor.GetImage("DM_TM_Icon_CloseFolderG_22");
            closeFolderGNetworkImage = Accessor.GetImage("DM_TM_Icon_CloseFolderGNetwork_22");
            closeCustomFolderImage = Accessor.GetImage("DM_TM_Icon_CloseCustomFolder_22");
            closeCustomFolderNetworkImage = Accessor.GetImage("DM_TM_Icon_CloseCustomFolderNetwork_22");
            disabledFolderImage = Accessor.GetImage("DM_TM_Icon_DisabledFolder_22");
            ownerShipImage = Accessor.GetImage("DM_TM_Icon_OwnerShip_22");
            encryptedImage = Accessor.GetImage("DM_TM_Icon_Encrypted1_22");
            authorTrayImage = Accessor.GetImage("DM_TM_Icon_AuthorTray_22");
            subRebuildXmlImage = Accessor.GetImage("DM_TM_Icon_Sub_Rebuild_22");
            dictationTrayImage = Accessor.GetImage("DM_TM_Icon_DictationTray_22");
            downloadTrayImage = Accessor.GetImage("DM_TM_Icon_DownloadTray_22");
            recordingTrayImage = Accessor.GetImage("DM_TM_Icon_RecordingTray_22");
            // This lookup uses a resource name ending in 16, while every other icon in the
            // constructor uses a name ending in 22.
            inboxImage = Accessor.GetImage("DM_TM_Icon_InboxFolder_16");
            outboxFolderImage = Accessor.GetImage("DM_TM_Icon_OutboxFolder_22");
            emailFolderImage = Accessor.GetImage("DM_TM_Icon_E_mailFolder_22");
            ftpFolderImage = Accessor.GetImage("DM_TM_Icon_FTPFolder_22");

            // The same resource names as the local email and FTP icons are looked up again here
            // for the network fields.
            emailFolderNetworkImage = Accessor.GetImage("DM_TM_Icon_E_mailFolder_22");
            ftpFolderNetworkImage = Accessor.GetImage("DM_TM_Icon_FTPFolder_22");
            sentItemsFolderImage = Accessor.GetImage("DM_TM_Icon_SentItemsFolder_22");
            finishiedFolderImage = Accessor.GetImage("DM_TM_Icon_FinishiedFolder_22");
            backupFolderImage = Accessor.GetImage("DM_TM_Icon_BackupFolder_22");
            recycleBoxImage = Accessor.GetImage("DM_TM_Icon_RecicleBox_22");
            documentTrayImage = Accessor.GetImage("DM_TM_Icon_DocumentTray_22");
            myDocumentImage = Accessor.GetImage("DM_TM_Icon_MyDocument_22");
            sentItemsFolderNetworkImage = Accessor.GetImage("DM_TM_Icon_SentItemsFolderNetwork_22");
            finishiedFolderNetworkImage = Accessor.GetImage("DM_TM_Icon_FinishiedFolderNetwork_22");
            backupFolderNetworkImage = Accessor.GetImage("DM_TM_Icon_BackupFolderNetwork_22");
            recycleBoxNetworkImage = Accessor.GetImage("DM_TM_Icon_RecicleBoxNetwork_22");
            documentTrayNetworkImage = Accessor.GetImage("DM_TM_Icon_DocumentTrayNetwork_22");
            myDocumentNetworkImage = Accessor.GetImage("DM_TM_Icon_MyDocumentNetwork_22");
            transcriptionistTrayImage = Accessor.GetImage("DM_TM_Icon_TranscriptionistTray_22");
            forwordedImage = Accessor.GetImage("DM_TM_Icon_Forworded_22");
            forwordedNetworkImage = Accessor.GetImage("DM_TM_Icon_ForwordedNetword_22");
            deviceManagerImage = Accessor.GetImage("DM_TM_Icon_DeviceManager_22");
            adaptationImage = Accessor.GetImage("DM_TM_Icon_Adaptation_22");
            adaptationNetworkImage = Accessor.GetImage("DM_TM_Icon_AdaptationNetwork_22");
            adaptationForwardedImage = Accessor.GetImage("DM_TM_Icon_AdaptationForwarded_22");
            speechRecognitionImage = Accessor.GetImage("DM_TM_Icon_SR_22");
            speechRecognitionQueueImage = Accessor.GetImage("DM_TM_Icon_SR_Queue_22");
            speechRecognitionFinishedImage = Accessor.GetImage("DM_TM_Icon_SR_Finished_22");
            adaptationWaitingListImage = Accessor.GetImage("DM_TM_Icon_Adaptation_WaitingList_22");
            adaptationWaitingListNetworkImage = Accessor.GetImage("DM_TM_Icon_Adaptation_WaitingList_Network_22");
        }

        /// <summary>
        /// Lazy creation: the first call constructs a FolderIcon and stores it in the static field,
        /// and every later call returns that same object. There is no locking around the null
        /// check.
        /// </summary>
        public static FolderIcon GetInstance()
        {
            if (folderIcon is null)
            {
                folderIcon = new FolderIcon();
            }

            return folderIcon;
        }

        /// <summary>
        /// Returns the cached disabled-folder image itself, not a copy. Anything done to the
        /// returned Image, such as disposing it, affects every other caller holding it.
        /// </summary>
        public Image GetDisableFolderImage()
        {
            return disabledFolderImage;
        }

        public Image GetOwnershipImage()
        {
            return ownerShipImage;
        }

        public Image GetEncryptedImage()
        {
            return encryptedImage;
        }

        /// <summary>
        /// Returns the image loaded from the Sub_Rebuild resource. Unlike the other getters, the
        /// method name has no Get prefix.
        /// </summary>
        public Image RebuildXmlImage()
        {
            return subRebuildXmlImage;
        }

        /// <summary>
        /// Maps a folder type to its icon. When the type has both local and network images, local
        /// being true selects the local one and false selects the network one. For example,
        /// GetFolderImage(FolderType.FolderC, false) takes the FolderC case and returns
        /// closeFolderCNetworkImage.
        /// </summary>
        public Image GetFolderImage(FolderType type, bool local)
        {
            // Stays null for any FolderType value that has no case below, so callers can receive
            // null.
            Image img = null;

            switch (type)
            {
                case FolderType.DictationTray:
                    img = dictationTrayImage;
                    break;
                case FolderType.DownloadTray:
                    img = downloadTrayImage;
                    break;
                case FolderType.FolderA:
                    // The lettered folders A through G each follow the same pattern: a local image
                    // and a network image chosen by the flag.
                    img = local ? closeFolderAImage : closeFolderANetworkImage;
                    break;
                case FolderType.FolderB:
                    img = local ? closeFolderBImage : closeFolderBNetworkImage;
                    break;
                case FolderType.FolderC:
                    img = local ? closeFolderCImage : closeFolderCNetworkImage;
                    break;
                case FolderType.FolderD:
                    img = local ? closeFolderDImage : closeFolderDNetworkImage;
                    break;
                case FolderType.FolderE:
                    img = local ? closeFolderEImage : closeFolderENetworkImage;
                    break;
                case FolderType.FolderF:
                    img = local ? closeFolderFImage : closeFolderFNetworkImage;
                    break;
                case FolderType.FolderG:
                    img = local ? closeFolderGImage : closeFolderGNetworkImage;
                    break;
                case FolderType.CustomFolder:
                    img = local ? closeCustomFolderImage : closeCustomFolderNetworkImage;
                    break;
                // SubFolder deliberately shares the custom folder images, so changing the
                // CustomFolder icons also changes SubFolder icons.
                case FolderType.SubFolder:
                    img = local ? closeCustomFolderImage : closeCustomFolderNetworkImage;
                    break;
                case FolderType.RecordingTray:
                    img = recordingTrayImage;
                    break;
                // Inbox, outbox, the tray types, adaptation-forwarded and the speech recognition
                // types ignore the local flag entirely.
                case FolderType.DictationInbox:
                    img = inboxImage;
                    break;
                case FolderType.DictationOutBox:
                    img = outboxFolderImage;
                    break;
                case FolderType.DictationEmail:
                    // Both branches of this choice resolve to images loaded from the same resource
                    // name, and the DocumentEMail case below returns the same pair.
                    img = local ? emailFolderImage : emailFolderNetworkImage;
                    break;
                case FolderType.DictationFTP:
                    img = local ? ftpFolderImage : ftpFolderNetworkImage;
                    break;
                case FolderType.Forwarded:
                    img = local ? forwordedImage : forwordedNetworkImage;
                    break;
                case FolderType.Finished:
                    img = local ? finishiedFolderImage : finishiedFolderNetworkImage;
                    break;
                case FolderType.Backup:
                    img = local ? backupFolderImage : backupFolderNetworkImage;
                    break;
                case FolderType.RecycleBox:
                    img = local ? recycleBoxImage : recycleBoxNetworkImage;
                    break;
                // The transcriptionist tray ignores the local flag.
                case FolderType.TranscriptionistTray:
                    img = transcriptionistTrayImage;
                    break;
                case FolderType.DocumentTray:
                    img = local ? documentTrayImage : documentTrayNetworkImage;
                    break;
                case FolderType.MyDocument:
                    img = local ? myDocumentImage : myDocumentNetworkImage;
                    break;
                // Shares the dictation outbox image, so both outbox types look the same.
                case FolderType.DocumentOutBox:
                    img = outboxFolderImage;
                    break;
                case FolderType.DocumentEMail:
                    img = local ? emailFolderImage : emailFolderNetworkImage;
                    break;
                case FolderType.DocumentFTP:
                    img = local ? ftpFolderImage : ftpFolderNetworkImage;
                    break;
                case FolderType.SentItem:
                    img = local ? sentItemsFolderImage : sentItemsFolderNetworkImage;
                    break;
                // Adaptation and its waiting list have network variants, while the
                // adaptation-forwarded case below does not.
                case FolderType.Adaptation:
                    img = local ? adaptationImage : adaptationNetworkImage;
                    break;
                // Adaptation-forwarded and the three speech recognition cases after it return
                // fixed images whatever the local flag is.
                case FolderType.AdaptationForwarded:
                    img = adaptationForwardedImage;
                    break;
                case FolderType.SpeechRecognition:
                    img = speechRecognitionImage;
                    break;
                case FolderType.SpeechRecognitionQueue:
                    img = speechRecognitionQueueImage;
                    break;
                case FolderType.SpeechRecognitionFinished:
                    img = speechRecognitionFinishedImage;
                    break;
                case FolderType.AdaptationWaitingList:
                    img = local ? adaptationWaitingListImage : adaptationWaitingListNetworkImage;
                    break;
            }

            // The result is either one of the cached field images or null when no case matched.
            return img;
        }
    }
}
