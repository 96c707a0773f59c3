using System.Windows.Forms;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// A row of the download selection dialog: the item it shows, checked when it is to be downloaded.
    /// </summary>
    public class CustomListviewItem : ListViewItem
    {
        private readonly ItemSelect item;

        public CustomListviewItem(ItemSelect item)
            : base(new string[] { item.FileName, item.FolderType.ToString(), System.TimeSpan.FromMilliseconds(item.RecordingTime).ToString(@"hh\:mm\:ss") })
        {
            this.item = item;
            Checked = item.Select;
        }

        public ItemSelect Item
        {
            get { return item; }
        }
    }
}
