/*
 * Gives a list view column a small "..." button and an ItemButtonClick event that callers raise
 * through OnItemButtonClick, passing the sub-item text in ListViewButtonEventArgs.
 */
using System;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
    public class ListViewButtonEventArgs : EventArgs
    {
        private string _strSubItemText;
        public string SubItemText
        {
            get { return _strSubItemText; }
            set { _strSubItemText = value; }
        }

        public ListViewButtonEventArgs()
        {
        }
    }

    public class ListViewButtonColumnHeader : ColumnHeader
    {
        private Button _btnButton;
        /// <summary>
        /// Kept apart from the button: setting it does not change the button's caption, which the
        /// constructor sets to "...".
        /// </summary>
        private string _strButtonText;

        /// <summary>
        /// Backing delegate for the event's add and remove accessors; null while nobody is
        /// subscribed.
        /// </summary>
        private ItemButtonClickEventHandler _evtItemButtonClickEventHandler;
        public event ItemButtonClickEventHandler ItemButtonClick
        {
            add { _evtItemButtonClickEventHandler += value; }
            remove { _evtItemButtonClickEventHandler -= value; }
        }

        public string ButtonText
        {
            get { return _strButtonText; }
            set { _strButtonText = value; }
        }

        public Button Button 
        {
            get { return _btnButton; }
        }
        
        public ListViewButtonColumnHeader()
            :base()
        {
            _btnButton = new Button();
            _btnButton.Text = "...";
            _btnButton.Width = 25;
            _btnButton.Height = 20;
        }

        public void OnItemButtonClick(object sender, ListViewButtonEventArgs e)
        {
            // Checked for null because invoking a delegate with no subscribers would throw.
            if (_evtItemButtonClickEventHandler != null)
                _evtItemButtonClickEventHandler(sender, e);
        }
    }
}
