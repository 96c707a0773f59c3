namespace DSS.GUIControlLib
{
    partial class WorkControlDropdownMenu
    {
        private System.Windows.Forms.ToolStripMenuItem imageCarousel;
        private System.Windows.Forms.ToolStripMenuItem fileInformation;
        private System.Windows.Forms.ToolStripMenuItem InputName;
        private System.Windows.Forms.ToolStripMenuItem downloadPopupSuppress;

        /// <summary>
        /// The menu's items, each raising its event when clicked.
        /// </summary>
        private void InitializeComponent()
        {
            this.imageCarousel = new System.Windows.Forms.ToolStripMenuItem();
            this.fileInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.InputName = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadPopupSuppress = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // imageCarousel
            // 
            this.imageCarousel.Name = "imageCarousel";
            this.imageCarousel.Text = "Image Carousel";
            this.imageCarousel.Click += new System.EventHandler(this.OnImageCarouselView);
            // 
            // fileInformation
            // 
            this.fileInformation.Name = "fileInformation";
            this.fileInformation.Text = "File Information";
            this.fileInformation.Click += new System.EventHandler(this.OnFileInformationView);
            // 
            // InputName
            // 
            this.InputName.Name = "InputName";
            this.InputName.Text = "Enter File Name";
            this.InputName.Click += new System.EventHandler(this.OninputName);
            // 
            // downloadPopupSuppress
            // 
            this.downloadPopupSuppress.Name = "downloadPopupSuppress";
            this.downloadPopupSuppress.Text = "Suppress Download Popup";
            this.downloadPopupSuppress.Click += new System.EventHandler(this.OndlnSuppress);
            // 
            // WorkControlDropdownMenu
            // 
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imageCarousel,
            this.fileInformation,
            this.InputName,
            this.downloadPopupSuppress});
            this.Name = "WorkControlDropdownMenu";
            this.ResumeLayout(false);
        }
    }
}
