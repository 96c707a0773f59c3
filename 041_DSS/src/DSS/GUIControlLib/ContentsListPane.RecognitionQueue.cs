using System;
using System.Windows.Forms;
using DSS.DictationXMLLib;
using DSS.FolderLib;
using FolderType = DSS.FileOperationLib.FolderType;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// The commands of the recognition queue and the adaptation lists that the main window hands
    /// the contents list, with the checks that enable them.
    /// </summary>
    public partial class ContentsListPane
    {
        public EventHandler StartVRHandler { get; set; }
        public EventHandler StopVRHandler { get; set; }
        public EventHandler MoveToTopHandler { get; set; }
        public EventHandler ReQueueHandler { get; set; }
        public EventHandler DetailsHandler { get; set; }
        public EventHandler RemoveHandler { get; set; }
        public EventHandler ClearQueueHandler { get; set; }
        public EventHandler CheckAllItemsHandler { get; set; }
        public EventHandler UncheckAllItemsHandler { get; set; }
        public EventHandler AdaptAllFilesHandler { get; set; }
        public EventHandler DoVocAdaptHandler { get; set; }
        public EventHandler DoAcoAdaptHandler { get; set; }

        public VRResultGridView.EnableCheck StartVRCheckHandler { get; set; }
        public VRResultGridView.EnableCheck StopVRCheckHandler { get; set; }
        public VRResultGridView.EnableCheck MoveToTopCheckHandler { get; set; }
        public VRResultGridView.EnableCheck RequeueCheckHandler { get; set; }
        public VRResultGridView.EnableCheck DetailsCheckHandler { get; set; }
        public VRResultGridView.EnableCheck RemoveCheckHandler { get; set; }
        public VRResultGridView.EnableCheck CleartheQueueCheckHandler { get; set; }
        public VRResultGridView.EnableCheck CheckAllCheckHandler { get; set; }
        public VRResultGridView.EnableCheck UncheckAllCheckHandler { get; set; }
        public VRResultGridView.EnableCheck AdaptAllFilesCheckHandler { get; set; }
        public VRResultGridView.EnableCheck DoVocAdaptCheckHandler { get; set; }
        public VRResultGridView.EnableCheck DoAcoAdaptCheckHandler { get; set; }

        /// <summary>the recognition queue and the recognised dictations (the file operation's menu keeps them), which the queue's list shows</summary>
        public SRList SRList { get; set; }

        /// <summary>the list of the recognition queue, made when the queue is first shown</summary>
        private VRResultGridView vrResultGridView;
        private bool isRecognitionQueueShown;

        /// <summary>
        /// The recognition queue (a folder without dictations of its own) is shown in its list, in place of the
        /// folder's list: the queued dictations, waiting, and the recognised ones with their results.
        /// </summary>
        private void ShowRecognitionQueue(FolderReference folder)
        {
            isRecognitionQueueShown = folder != null && folder.FolderType == FolderType.SpeechRecognitionQueue && SRList != null;
            if (!isRecognitionQueueShown)
            {
                if (vrResultGridView != null) vrResultGridView.Visible = false;
                return;
            }
            if (vrResultGridView == null)
            {
                vrResultGridView = new VRResultGridView();
                vrResultGridView.Dock = DockStyle.Fill;
                vrResultGridView.ReQueueHandler = (sender, e) => ReQueueHandler?.Invoke(sender, e);
                vrResultGridView.RemoveHandler = (sender, e) => RemoveHandler?.Invoke(sender, e);
                vrResultGridView.DetailsHandler = (sender, e) => DetailsHandler?.Invoke(sender, e);
                vrResultGridView.ClearQueueHandler = (sender, e) => ClearQueueHandler?.Invoke(sender, e);
                vrResultGridView.RequeueCheckHandler = RequeueCheckHandler;
                vrResultGridView.RemoveCheckHandler = RemoveCheckHandler;
                vrResultGridView.DetailCheckHandler = DetailsCheckHandler;
                vrResultGridView.ClearQueueCheckHandler = CleartheQueueCheckHandler;
                this.Controls.Add(vrResultGridView);
            }
            RefreshRecognitionQueue();
            contentsDataGridView.Visible = false;
            vrResultGridView.BringToFront();
            vrResultGridView.Visible = true;
        }

        /// <summary>the queue's list shows the lists as they are now</summary>
        public void RefreshRecognitionQueue()
        {
            if (vrResultGridView == null) return;
            vrResultGridView.Clear(false);
            vrResultGridView.SetSRReferenceList(SRList.SRListFinished);
            vrResultGridView.SetSRReferenceList(SRList.SRListQueue);
        }
    }
}
