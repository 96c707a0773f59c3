/*
 * Declares the internal contracts of the file operation commands: a command's start, cancel and
 * status; copy progress callbacks; an error record pairing a work item with its result code and
 * folder; plus handler delegates and result enums.
 */
using System.Windows.Forms;
using DSS.DictationXMLLib;
using DSS.DssFormat;
using DSS.DictationLib;
using DSS.DeviceOperation;
using DSS.FileOperationLib.FolderAttributes;

namespace DSS.FileOperationLib.CommandProc
{
    internal delegate void DeviceButtonEventHandler(object sender, ButtonEventArgs e);

    internal struct ERROR_WORKITEM
    {
        internal WorkItemProperties item;
        internal ResultCode code;
        internal string strFolderName;
    }

    internal delegate DialogResult ShowDialogMethod(IWin32Window owner);
}

namespace DSS.FileOperationLib
{
    internal delegate bool IsCancelProc();

    /// <summary>
    /// None and Ready both equal Unprocessing, so a switch may list only one of the three as a
    /// case.
    /// </summary>
    internal enum FoCommandStatus
    {
        Unprocessing,
        Processing,
        Completed,
        Canceled,
        Error,

        // Other names of the state before the start
        None = Unprocessing,
        Ready = Unprocessing
    }

    internal interface IFoCommand
    {
        ResultCode Start();
        ResultCode Cancel();
        FoCommandStatus Status { get; }
    }

    internal interface IFileCopyCallback
    {
        string From { get; set; }
        string To { get; set; }
        bool CallbackSize(long copySize, long totalSize);
        bool CallbackPercentage(int progress);
    }

    internal enum CleanResult
    {
        Success,    //// Success
        Fail,       //// Fail
        AccessFailed//// User access failed
    }

    public enum DSSLicenseIDCheck
    {
        /// <summary>
        /// NoCheck equals None, which is 0, so MinozaOnly, following it without a value, is 1.
        /// </summary>
        None,
        NoCheck = None,
        MinozaOnly
    }
}
