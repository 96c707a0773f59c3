using System;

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
    }
}
