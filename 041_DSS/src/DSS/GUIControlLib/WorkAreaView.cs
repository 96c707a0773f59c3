using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// The main window's work area: the folder navigation (the dictation tree over the recorders'
    /// tree), the contents list over the information pane, and the property pane, with the event
    /// operations of the menus, each of which works on these panes.
    /// </summary>
    public class WorkAreaView : UserControl
    {
        #region フィールド
        protected DictationTreeView dictationTree;
        protected DeviceTreeView deviceTree;
        protected ContentsListPane contentsList;
        protected InformationPane informationPane;
        protected PropertyPane propertyPane;

        /// <summary>the navigation on the left, the rest on the right</summary>
        protected SplitContainer navigationSplit;
        /// <summary>the dictation tree over the recorders' tree</summary>
        protected SplitContainer treeSplit;
        /// <summary>the lists on the left, the property pane on the right</summary>
        protected SplitContainer propertySplit;
        /// <summary>the contents list over the information pane</summary>
        protected SplitContainer listSplit;

        private FileEventOperation fileEvent;
        private PlayEventOperation playEvent;
        private EditEventOperation editEvent;
        private FolderEventOperation folderEvent;
        private ToolsEventOperation toolsEvent;
        private HelpEventOperation helpEvent;
        private ViewEventOperation viewEvent;
        private DeviceEventOperation deviceEvent;
        #endregion

        #region コンストラクタ
        public WorkAreaView()
        {
            dictationTree = new DictationTreeView();
            deviceTree = new DeviceTreeView();
            contentsList = new ContentsListPane();
            informationPane = new InformationPane();
            propertyPane = new PropertyPane();

            treeSplit = NewSplit(Orientation.Horizontal, dictationTree, deviceTree);
            listSplit = NewSplit(Orientation.Horizontal, contentsList, informationPane);
            propertySplit = NewSplit(Orientation.Vertical, listSplit, propertyPane);
            navigationSplit = NewSplit(Orientation.Vertical, treeSplit, propertySplit);
            this.Controls.Add(navigationSplit);
            this.Size = new Size(866, 400);
            navigationSplit.SplitterDistance = 220;
            propertySplit.SplitterDistance = 420;
            treeSplit.SplitterDistance = 260;
            listSplit.SplitterDistance = 250;

            // The play operation makes the play button operation that every other operation
            // shares; one hotkey table serves them all.
            playEvent = new PlayEventOperation();
            fileEvent = new FileEventOperation();
            editEvent = new EditEventOperation();
            folderEvent = new FolderEventOperation();
            toolsEvent = new ToolsEventOperation();
            helpEvent = new HelpEventOperation();
            viewEvent = new ViewEventOperation();
            deviceEvent = new DeviceEventOperation();

            GUIHotkeys hotkeys = new GUIHotkeys();
            hotkeys.Type = GUIHotkeyInfo.HotkeyType.General;
            hotkeys.PlaybuttonOperation = playEvent.PlayButtonEventOperation;
            hotkeys.fileEventOperation = fileEvent;
            hotkeys.editEventOperation = editEvent;
            hotkeys.viewEventOperation = viewEvent;
            hotkeys.deviceEventOperation = deviceEvent;

            foreach (EventOperation operation in Operations)
            {
                operation.dictationTreeView = dictationTree;
                operation.deviceTreeView = deviceTree;
                operation.ContentList = contentsList;
                operation.InformationList = informationPane;
                operation.PropertyPane = propertyPane;
                operation.PlayButtonEventOperation = playEvent.PlayButtonEventOperation;
                operation.GuiHotkey = hotkeys;
            }
            contentsList.PlayButtonEventOperation = playEvent.PlayButtonEventOperation;
            // the recognition queue's list shows the queue that the Voice recognition menu keeps
            contentsList.SRList = fileEvent.SRList;
            informationPane.PlayButtonEventOperation = playEvent.PlayButtonEventOperation;
            // a command of any menu (or a button of the control bar) ends the intro scan first
            playEvent.introStop += playEvent.IntroScanEnd;
            fileEvent.introStop += playEvent.IntroScanEnd;
            viewEvent.introStop += playEvent.IntroScanEnd;
        }

        private static SplitContainer NewSplit(Orientation orientation, Control first, Control second)
        {
            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.Orientation = orientation;
            first.Dock = DockStyle.Fill;
            second.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(first);
            split.Panel2.Controls.Add(second);
            return split;
        }
        #endregion

        #region プロパティ
        /// <summary>the event operations of the menus, each working on the same panes</summary>
        protected EventOperation[] Operations
        {
            get { return new EventOperation[] { fileEvent, playEvent, editEvent, folderEvent, toolsEvent, helpEvent, viewEvent, deviceEvent }; }
        }

        public FileEventOperation FileEvent { get { return fileEvent; } }
        public PlayEventOperation PlayEvent { get { return playEvent; } }
        public EditEventOperation EditEvent { get { return editEvent; } }
        public FolderEventOperation FolderEvent { get { return folderEvent; } }
        public ToolsEventOperation ToolsEvent { get { return toolsEvent; } }
        public HelpEventOperation HelpEvent { get { return helpEvent; } }
        public ViewEventOperation ViewEvent { get { return viewEvent; } }
        public DeviceEventOperation DeviceEvent { get { return deviceEvent; } }

        /// <summary>the contents list (the view menu's gridlines, filter and inline edit)</summary>
        public ContentsListPane ContentsListsGridlines { get { return contentsList; } }

        /// <summary>the information pane under the contents list</summary>
        public InformationPane InformationGridlines { get { return informationPane; } }

        public DictationTreeView DictationTreeObj { get { return dictationTree; } }
        public DeviceTreeView DeviceTreeObj { get { return deviceTree; } }

        /// <summary>whether the folder navigation (both trees) is shown</summary>
        public virtual bool DisplayNavigationPane
        {
            get { return !navigationSplit.Panel1Collapsed; }
            set { navigationSplit.Panel1Collapsed = !value; }
        }

        /// <summary>whether the property pane is shown</summary>
        public virtual bool DisplayPropertyPane
        {
            get { return !propertySplit.Panel2Collapsed; }
            set { propertySplit.Panel2Collapsed = !value; }
        }

        /// <summary>whether the information pane is shown under the contents list</summary>
        public virtual bool DisplayInformationPane
        {
            get { return !listSplit.Panel2Collapsed; }
            set { listSplit.Panel2Collapsed = !value; }
        }
        #endregion
    }
}
