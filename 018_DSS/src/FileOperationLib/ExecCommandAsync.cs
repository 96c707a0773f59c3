using System.Windows.Forms;
using System.Security.Cryptography;
using DSS.CFAWrapperLib;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib.CommandProc;
using DSS.FileOperationLib.FolderAttributes;

namespace DSS.FileOperationLib
{
    public delegate bool ProcessCanceler();

    /// <summary>
    /// Identifies the background operation being run; Unknown is the default value and means no
    /// command.
    /// </summary>
    public enum AsyncCommand
    {
        Unknown,
        DeleteDictation,
        DeleteDocument,
        DeleteFolder,
        ImportFile,
        ExportDictationFile,
        ExportDocumentFile,
        PasteFile,
        FileDrop,
        UploadToDevice,
        DownloadFromDevice,
        DownloadFilesFromDevice,
        AutoDownloadFromDevice,
        DoEncryptDictationFile,
        DoEncryptDocumentFile,
        DoDecryptDictationFile,
        DoDecryptDocumentFile,
        JoinDictation,
        SplitDictation,
        ConvertDictation,
        StartBackgroundVR,
        StartAcoAdaptation,
        StartVocAdaptation,
        StartVocExtention,
        DeleteAdaptationLog,
        ExportAdaptationData,
        RestorationNetwokStatus,
        WCSDownload,
        StartDNS,

        // Commands of other product lines that 041's event operations wait for: the server's data
        // synchronisation, folder and item moves, a folder copy, the document server's lists and
        // its dictation queue's updates
        DataSync, MoveFolder, Move, asyncCopyFolder,
        FileOperation_GetDocuments, FileOperation_GetDocAndDictInROAG, FileOperation_GetDocModuleInformation,
        DOA_Que_GetWorkState, DOA_Que_CreateDictation, DOA_Que_UpdateFileName, DOA_Que_UpdateWorkState,
        DOA_Que_UpdateCreated, DOA_Que_UpdateLength, DOA_Que_ResetPriorityToZero,
        // Uploads of other product lines that 041's device operation waits for: from a media card to
        // the recorder or another card, and from one recorder to another
        UploadFilesAndCommitFromMediaCardToDevice, UploadFilesAndCommitFromMediaCardToMediaCard,
        UploadFilesAndCommitFromDeviceToDevice
    }
}
