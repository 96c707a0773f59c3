namespace DSS.GUIControlLib
{
    partial class IndexStripDropdownMenu
    {
        private System.Windows.Forms.ToolStripMenuItem positionTop;
        private System.Windows.Forms.ToolStripMenuItem positionBottom;
        private System.Windows.Forms.ToolStripMenuItem characterTypoCheckItem;
        private System.Windows.Forms.ToolStripMenuItem fileTranceChangeItem;

        /// <summary>
        /// The menu's items, each raising its event when clicked.
        /// </summary>
        private void InitializeComponent()
        {
            this.positionTop = new System.Windows.Forms.ToolStripMenuItem();
            this.positionBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.characterTypoCheckItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileTranceChangeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // positionTop
            // 
            this.positionTop.Name = "positionTop";
            this.positionTop.Text = "Move to Top";
            this.positionTop.Click += new System.EventHandler(this.OnPosition_Top);
            // 
            // positionBottom
            // 
            this.positionBottom.Name = "positionBottom";
            this.positionBottom.Text = "Move to Bottom";
            this.positionBottom.Click += new System.EventHandler(this.OnPosition_Bottom);
            // 
            // characterTypoCheckItem
            // 
            this.characterTypoCheckItem.Name = "characterTypoCheckItem";
            this.characterTypoCheckItem.Text = "Proofread";
            this.characterTypoCheckItem.Click += new System.EventHandler(this.OnCharacterTypoCheck);
            // 
            // fileTranceChangeItem
            // 
            this.fileTranceChangeItem.Name = "fileTranceChangeItem";
            this.fileTranceChangeItem.Text = "Move File";
            this.fileTranceChangeItem.Click += new System.EventHandler(this.OnFileTranceChange);
            // 
            // IndexStripDropdownMenu
            // 
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.positionTop,
            this.positionBottom,
            this.characterTypoCheckItem,
            this.fileTranceChangeItem});
            this.Name = "IndexStripDropdownMenu";
            this.ResumeLayout(false);
        }
    }
}
