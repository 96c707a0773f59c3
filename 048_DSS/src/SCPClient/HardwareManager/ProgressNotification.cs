using System.Windows.Forms;
using interop.SoltaRel;

namespace SCPClient.HardwareManager
{
    /// <summary>
    /// Follows a firmware update that the SDK runs on a thread of its own: Finished once it has
    /// ended, ErrorOccured when it reported an error. With ShowDisconnectMessage the user is told at
    /// the end to disconnect the device, which then installs the firmware copied to it.
    /// </summary>
    class ProgressNotification : OAProgressEvent
    {
        private readonly Form_main mainform;

        public bool ShowDisconnectMessage { get; set; }
        public bool Finished { get; private set; }
        public bool ErrorOccured { get; private set; }

        public ProgressNotification(Form_main mainform)
        {
            this.mainform = mainform;
        }

        public void Begin()
        {
        }

        public void Progress(OAFile targetFile, uint percentSingle, uint percentTotal)
        {
        }

        public void FileControlError(OAFile oaFile, oaOperationCode opCode, int hr)
        {
            ErrorOccured = true;
        }

        public void End()
        {
            if (ShowDisconnectMessage && !ErrorOccured)
            {
                mainform.BeginInvoke(new MethodInvoker(() => mainform.notifyIcon1.ShowBalloonTip(20000, "Firmware Update",
                    "Please disconnect the device now to complete the firmware update.", ToolTipIcon.Info)));
            }
            Finished = true;
        }
    }
}
