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
        StartDNS
    }
}
