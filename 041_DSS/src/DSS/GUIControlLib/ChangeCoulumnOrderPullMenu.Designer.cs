namespace DSS.GUIControlLib
{
    partial class ChangeColumnOrderPullMenu
    {
        /// <summary>
        /// The menu itself; its column items (CustomToolStlipMenuItem) are added by the list that
        /// owns it.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "ChangeColumnOrderPullMenu";
        }
    }
}
