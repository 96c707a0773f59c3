/*
 * Shows the finish dialog for a move, using the move-to-folder icon and one of two glossary
 * messages chosen by staysOffline.
 */
using DSS.App.FileDownloader.Properties;

namespace DSS.App.FileDownloader
{
    /// <summary>
    ///  move completion dialog.
    /// </summary>
    public class MoveFinishedDialog : DownloadFinishDialog
    {
        /// <summary>
        /// The base is always built with false here, whatever staysOffline is; the flag only picks
        /// between messages 80036 and 80035.
        /// </summary>
        public MoveFinishedDialog(bool staysOffline = false) : base(false)
        {
            this.DownloadImage = Resources.FD_Icon_MoveToFolder_32;
            if (staysOffline)
            {
                this.MessageLabelText = Glossary.GetString(80036);
            }
            else
            {
                this.MessageLabelText = Glossary.GetString(80035);
            }
        }
    }
}
