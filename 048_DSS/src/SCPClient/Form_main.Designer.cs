namespace SCPClient
{
    partial class Form_main
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_main));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showMessageWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.legalNoticeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thirdPartySoftwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.manageDORVETROProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getDORVETROProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.get_dorvetro_dm = new System.Windows.Forms.ToolStripMenuItem();
            this.get_dorvetro_tm = new System.Windows.Forms.ToolStripMenuItem();
            this.get_melon_dm = new System.Windows.Forms.ToolStripMenuItem();
            this.get_melon_tm = new System.Windows.Forms.ToolStripMenuItem();
            this.setDORVETROProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.set_dorvetro_dm = new System.Windows.Forms.ToolStripMenuItem();
            this.set_dorvetro_tm = new System.Windows.Forms.ToolStripMenuItem();
            this.set_melon_dm = new System.Windows.Forms.ToolStripMenuItem();
            this.set_melon_tm = new System.Windows.Forms.ToolStripMenuItem();
            this.fDProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.downloadFolderAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFolderBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFolderCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFolderDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFolderEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFolderFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFolderGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadAllFoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeApplicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.richtextbox_console = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_device2 = new System.Windows.Forms.Panel();
            this.richTextBox_device2 = new System.Windows.Forms.RichTextBox();
            this.vertical_device2_left = new System.Windows.Forms.Panel();
            this.vertical_device2_right = new System.Windows.Forms.Panel();
            this.pictureBox_device2 = new System.Windows.Forms.PictureBox();
            this.progressBar_device2 = new System.Windows.Forms.ProgressBar();
            this.panel_device3 = new System.Windows.Forms.Panel();
            this.richTextBox_device3 = new System.Windows.Forms.RichTextBox();
            this.vertical_device3_left = new System.Windows.Forms.Panel();
            this.vertical_device3_right = new System.Windows.Forms.Panel();
            this.pictureBox_device3 = new System.Windows.Forms.PictureBox();
            this.progressBar_device3 = new System.Windows.Forms.ProgressBar();
            this.panel_device4 = new System.Windows.Forms.Panel();
            this.richTextBox_device4 = new System.Windows.Forms.RichTextBox();
            this.vertical_device4_left = new System.Windows.Forms.Panel();
            this.pictureBox_device4 = new System.Windows.Forms.PictureBox();
            this.progressBar_device4 = new System.Windows.Forms.ProgressBar();
            this.panel_device1 = new System.Windows.Forms.Panel();
            this.richTextBox_device1 = new System.Windows.Forms.RichTextBox();
            this.vertical_device1_right = new System.Windows.Forms.Panel();
            this.pictureBox_device1 = new System.Windows.Forms.PictureBox();
            this.progressBar_device1 = new System.Windows.Forms.ProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.timerCheckConfig = new System.Windows.Forms.Timer(this.components);
            this.animTimer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel_device2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_device2)).BeginInit();
            this.panel_device3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_device3)).BeginInit();
            this.panel_device4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_device4)).BeginInit();
            this.panel_device1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_device1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Minoza SCP Client Application";
            this.notifyIcon1.Visible = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showMessageWindowToolStripMenuItem,
            this.toolStripSeparator1,
            this.legalNoticeToolStripMenuItem,
            this.toolStripSeparator2,
            this.manageDORVETROProfileToolStripMenuItem,
            this.fDProfileToolStripMenuItem,
            this.refreshToolStripMenuItem,
            this.closeApplicationToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(200, 170);
            // 
            // showMessageWindowToolStripMenuItem
            // 
            this.showMessageWindowToolStripMenuItem.Name = "showMessageWindowToolStripMenuItem";
            this.showMessageWindowToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.showMessageWindowToolStripMenuItem.Text = "Show Message Window";
            this.showMessageWindowToolStripMenuItem.Click += new System.EventHandler(this.showMessageWindowToolStripMenuItem_Click_1);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(196, 6);
            // 
            // legalNoticeToolStripMenuItem
            // 
            this.legalNoticeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.thirdPartySoftwareToolStripMenuItem});
            this.legalNoticeToolStripMenuItem.Name = "legalNoticeToolStripMenuItem";
            this.legalNoticeToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.legalNoticeToolStripMenuItem.Text = "Legal Notice";
            // 
            // thirdPartySoftwareToolStripMenuItem
            // 
            this.thirdPartySoftwareToolStripMenuItem.Name = "thirdPartySoftwareToolStripMenuItem";
            this.thirdPartySoftwareToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.thirdPartySoftwareToolStripMenuItem.Text = "Third Party Software";
            this.thirdPartySoftwareToolStripMenuItem.Click += new System.EventHandler(this.thirdPartySoftwareToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(196, 6);
            // 
            // manageDORVETROProfileToolStripMenuItem
            // 
            this.manageDORVETROProfileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.getDORVETROProfileToolStripMenuItem,
            this.setDORVETROProfileToolStripMenuItem});
            this.manageDORVETROProfileToolStripMenuItem.Name = "manageDORVETROProfileToolStripMenuItem";
            this.manageDORVETROProfileToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.manageDORVETROProfileToolStripMenuItem.Text = "DORVETRO Profiles";
            this.manageDORVETROProfileToolStripMenuItem.Visible = false;
            // 
            // getDORVETROProfileToolStripMenuItem
            // 
            this.getDORVETROProfileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.get_dorvetro_dm,
            this.get_dorvetro_tm,
            this.get_melon_dm,
            this.get_melon_tm});
            this.getDORVETROProfileToolStripMenuItem.Name = "getDORVETROProfileToolStripMenuItem";
            this.getDORVETROProfileToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.getDORVETROProfileToolStripMenuItem.Text = "Get DORVETRO Profile";
            // 
            // get_dorvetro_dm
            // 
            this.get_dorvetro_dm.Name = "get_dorvetro_dm";
            this.get_dorvetro_dm.Size = new System.Drawing.Size(156, 22);
            this.get_dorvetro_dm.Text = "DORVETRO DM (6.4)";
            this.get_dorvetro_dm.Click += new System.EventHandler(this.getDORVETROProfileToolStripMenuItem_Click);
            // 
            // get_dorvetro_tm
            // 
            this.get_dorvetro_tm.Name = "get_dorvetro_tm";
            this.get_dorvetro_tm.Size = new System.Drawing.Size(156, 22);
            this.get_dorvetro_tm.Text = "DORVETRO TM (6.4)";
            this.get_dorvetro_tm.Click += new System.EventHandler(this.getDORVETROProfileToolStripMenuItem_Click);
            // 
            // get_melon_dm
            // 
            this.get_melon_dm.Name = "get_melon_dm";
            this.get_melon_dm.Size = new System.Drawing.Size(156, 22);
            this.get_melon_dm.Text = "MELON DM (7)";
            this.get_melon_dm.Click += new System.EventHandler(this.getDORVETROProfileToolStripMenuItem_Click);
            // 
            // get_melon_tm
            // 
            this.get_melon_tm.Name = "get_melon_tm";
            this.get_melon_tm.Size = new System.Drawing.Size(156, 22);
            this.get_melon_tm.Text = "MELON TM (7)";
            this.get_melon_tm.Click += new System.EventHandler(this.getDORVETROProfileToolStripMenuItem_Click);
            // 
            // setDORVETROProfileToolStripMenuItem
            // 
            this.setDORVETROProfileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.set_dorvetro_dm,
            this.set_dorvetro_tm,
            this.set_melon_dm,
            this.set_melon_tm});
            this.setDORVETROProfileToolStripMenuItem.Name = "setDORVETROProfileToolStripMenuItem";
            this.setDORVETROProfileToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.setDORVETROProfileToolStripMenuItem.Text = "Set DORVETRO Profile";
            // 
            // set_dorvetro_dm
            // 
            this.set_dorvetro_dm.Name = "set_dorvetro_dm";
            this.set_dorvetro_dm.Size = new System.Drawing.Size(156, 22);
            this.set_dorvetro_dm.Text = "DORVETRO DM (6.4)";
            this.set_dorvetro_dm.Click += new System.EventHandler(this.setDORVETROProfileToolStripMenuItem_Click);
            // 
            // set_dorvetro_tm
            // 
            this.set_dorvetro_tm.Name = "set_dorvetro_tm";
            this.set_dorvetro_tm.Size = new System.Drawing.Size(156, 22);
            this.set_dorvetro_tm.Text = "DORVETRO TM (6.4)";
            this.set_dorvetro_tm.Click += new System.EventHandler(this.setDORVETROProfileToolStripMenuItem_Click);
            // 
            // set_melon_dm
            // 
            this.set_melon_dm.Name = "set_melon_dm";
            this.set_melon_dm.Size = new System.Drawing.Size(156, 22);
            this.set_melon_dm.Text = "MELON DM (7)";
            this.set_melon_dm.Click += new System.EventHandler(this.setDORVETROProfileToolStripMenuItem_Click);
            // 
            // set_melon_tm
            // 
            this.set_melon_tm.Name = "set_melon_tm";
            this.set_melon_tm.Size = new System.Drawing.Size(156, 22);
            this.set_melon_tm.Text = "MELON TM (7)";
            this.set_melon_tm.Click += new System.EventHandler(this.setDORVETROProfileToolStripMenuItem_Click);
            // 
            // fDProfileToolStripMenuItem
            // 
            this.fDProfileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionSettingsToolStripMenuItem,
            this.folderSettingsToolStripMenuItem,
            this.toolStripSeparator4,
            this.downloadFolderAToolStripMenuItem,
            this.downloadFolderBToolStripMenuItem,
            this.downloadFolderCToolStripMenuItem,
            this.downloadFolderDToolStripMenuItem,
            this.downloadFolderEToolStripMenuItem,
            this.downloadFolderFToolStripMenuItem,
            this.downloadFolderGToolStripMenuItem,
            this.downloadAllFoldersToolStripMenuItem});
            this.fDProfileToolStripMenuItem.Name = "fDProfileToolStripMenuItem";
            this.fDProfileToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.fDProfileToolStripMenuItem.Text = "File Downloader";
            this.fDProfileToolStripMenuItem.Visible = false;
            // 
            // optionSettingsToolStripMenuItem
            // 
            this.optionSettingsToolStripMenuItem.Name = "optionSettingsToolStripMenuItem";
            this.optionSettingsToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.optionSettingsToolStripMenuItem.Text = "Option Settings";
            this.optionSettingsToolStripMenuItem.Click += new System.EventHandler(this.optionSettingsToolStripMenuItem_Click);
            // 
            // folderSettingsToolStripMenuItem
            // 
            this.folderSettingsToolStripMenuItem.Name = "folderSettingsToolStripMenuItem";
            this.folderSettingsToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.folderSettingsToolStripMenuItem.Text = "Folder Settings";
            this.folderSettingsToolStripMenuItem.Click += new System.EventHandler(this.folderSettingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(172, 6);
            // 
            // downloadFolderAToolStripMenuItem
            // 
            this.downloadFolderAToolStripMenuItem.Name = "downloadFolderAToolStripMenuItem";
            this.downloadFolderAToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.downloadFolderAToolStripMenuItem.Text = "Download Folder A";
            this.downloadFolderAToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderToolStripMenuItemn_Click);
            // 
            // downloadFolderBToolStripMenuItem
            // 
            this.downloadFolderBToolStripMenuItem.Name = "downloadFolderBToolStripMenuItem";
            this.downloadFolderBToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.downloadFolderBToolStripMenuItem.Text = "Download Folder B";
            this.downloadFolderBToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderToolStripMenuItemn_Click);
            // 
            // downloadFolderCToolStripMenuItem
            // 
            this.downloadFolderCToolStripMenuItem.Name = "downloadFolderCToolStripMenuItem";
            this.downloadFolderCToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.downloadFolderCToolStripMenuItem.Text = "Download Folder C";
            this.downloadFolderCToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderToolStripMenuItemn_Click);
            // 
            // downloadFolderDToolStripMenuItem
            // 
            this.downloadFolderDToolStripMenuItem.Name = "downloadFolderDToolStripMenuItem";
            this.downloadFolderDToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.downloadFolderDToolStripMenuItem.Text = "Download Folder D";
            this.downloadFolderDToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderToolStripMenuItemn_Click);
            // 
            // downloadFolderEToolStripMenuItem
            // 
            this.downloadFolderEToolStripMenuItem.Name = "downloadFolderEToolStripMenuItem";
            this.downloadFolderEToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.downloadFolderEToolStripMenuItem.Text = "Download Folder E";
            this.downloadFolderEToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderToolStripMenuItemn_Click);
            // 
            // downloadFolderFToolStripMenuItem
            // 
            this.downloadFolderFToolStripMenuItem.Name = "downloadFolderFToolStripMenuItem";
            this.downloadFolderFToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.downloadFolderFToolStripMenuItem.Text = "Download Folder F";
            this.downloadFolderFToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderToolStripMenuItemn_Click);
            // 
            // downloadFolderGToolStripMenuItem
            // 
            this.downloadFolderGToolStripMenuItem.Name = "downloadFolderGToolStripMenuItem";
            this.downloadFolderGToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.downloadFolderGToolStripMenuItem.Text = "Download Folder G";
            this.downloadFolderGToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderToolStripMenuItemn_Click);
            // 
            // downloadAllFoldersToolStripMenuItem
            // 
            this.downloadAllFoldersToolStripMenuItem.Name = "downloadAllFoldersToolStripMenuItem";
            this.downloadAllFoldersToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.downloadAllFoldersToolStripMenuItem.Text = "Download all";
            this.downloadAllFoldersToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderToolStripMenuItemn_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // closeApplicationToolStripMenuItem
            // 
            this.closeApplicationToolStripMenuItem.Name = "closeApplicationToolStripMenuItem";
            this.closeApplicationToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.closeApplicationToolStripMenuItem.Text = "Close Application";
            this.closeApplicationToolStripMenuItem.Click += new System.EventHandler(this.closeApplicationToolStripMenuItem_Click);
            // 
            // richtextbox_console
            // 
            this.richtextbox_console.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richtextbox_console.BackColor = System.Drawing.SystemColors.Window;
            this.richtextbox_console.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richtextbox_console.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richtextbox_console.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.richtextbox_console.Location = new System.Drawing.Point(14, 10);
            this.richtextbox_console.Margin = new System.Windows.Forms.Padding(22, 2, 22, 2);
            this.richtextbox_console.Name = "richtextbox_console";
            this.richtextbox_console.ReadOnly = true;
            this.richtextbox_console.Size = new System.Drawing.Size(743, 601);
            this.richtextbox_console.TabIndex = 1;
            this.richtextbox_console.Text = "";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.panel_device2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel_device3, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel_device4, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel_device1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(776, 624);
            this.tableLayoutPanel1.TabIndex = 19;
            // 
            // panel_device2
            // 
            this.panel_device2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_device2.Controls.Add(this.richTextBox_device2);
            this.panel_device2.Controls.Add(this.vertical_device2_left);
            this.panel_device2.Controls.Add(this.vertical_device2_right);
            this.panel_device2.Controls.Add(this.pictureBox_device2);
            this.panel_device2.Controls.Add(this.progressBar_device2);
            this.panel_device2.Location = new System.Drawing.Point(196, 626);
            this.panel_device2.Margin = new System.Windows.Forms.Padding(2);
            this.panel_device2.Name = "panel_device2";
            this.panel_device2.Size = new System.Drawing.Size(190, 1);
            this.panel_device2.TabIndex = 5;
            // 
            // richTextBox_device2
            // 
            this.richTextBox_device2.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox_device2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_device2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox_device2.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox_device2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.richTextBox_device2.Location = new System.Drawing.Point(0, 99);
            this.richTextBox_device2.Margin = new System.Windows.Forms.Padding(2);
            this.richTextBox_device2.Name = "richTextBox_device2";
            this.richTextBox_device2.ReadOnly = true;
            this.richTextBox_device2.Size = new System.Drawing.Size(190, 0);
            this.richTextBox_device2.TabIndex = 4;
            this.richTextBox_device2.Text = "";
            // 
            // vertical_device2_left
            // 
            this.vertical_device2_left.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vertical_device2_left.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vertical_device2_left.Location = new System.Drawing.Point(2, -277);
            this.vertical_device2_left.Margin = new System.Windows.Forms.Padding(2);
            this.vertical_device2_left.Name = "vertical_device2_left";
            this.vertical_device2_left.Size = new System.Drawing.Size(1, 268);
            this.vertical_device2_left.TabIndex = 3;
            // 
            // vertical_device2_right
            // 
            this.vertical_device2_right.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vertical_device2_right.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vertical_device2_right.Location = new System.Drawing.Point(187, -277);
            this.vertical_device2_right.Margin = new System.Windows.Forms.Padding(2);
            this.vertical_device2_right.Name = "vertical_device2_right";
            this.vertical_device2_right.Size = new System.Drawing.Size(1, 268);
            this.vertical_device2_right.TabIndex = 2;
            // 
            // pictureBox_device2
            // 
            this.pictureBox_device2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox_device2.Location = new System.Drawing.Point(0, 10);
            this.pictureBox_device2.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox_device2.Name = "pictureBox_device2";
            this.pictureBox_device2.Size = new System.Drawing.Size(190, 89);
            this.pictureBox_device2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_device2.TabIndex = 1;
            this.pictureBox_device2.TabStop = false;
            // 
            // progressBar_device2
            // 
            this.progressBar_device2.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar_device2.Location = new System.Drawing.Point(0, 0);
            this.progressBar_device2.Margin = new System.Windows.Forms.Padding(2);
            this.progressBar_device2.Name = "progressBar_device2";
            this.progressBar_device2.Size = new System.Drawing.Size(190, 10);
            this.progressBar_device2.Step = 2;
            this.progressBar_device2.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar_device2.TabIndex = 0;
            // 
            // panel_device3
            // 
            this.panel_device3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_device3.Controls.Add(this.richTextBox_device3);
            this.panel_device3.Controls.Add(this.vertical_device3_left);
            this.panel_device3.Controls.Add(this.vertical_device3_right);
            this.panel_device3.Controls.Add(this.pictureBox_device3);
            this.panel_device3.Controls.Add(this.progressBar_device3);
            this.panel_device3.Location = new System.Drawing.Point(390, 626);
            this.panel_device3.Margin = new System.Windows.Forms.Padding(2);
            this.panel_device3.Name = "panel_device3";
            this.panel_device3.Size = new System.Drawing.Size(190, 1);
            this.panel_device3.TabIndex = 4;
            // 
            // richTextBox_device3
            // 
            this.richTextBox_device3.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox_device3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_device3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox_device3.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox_device3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.richTextBox_device3.Location = new System.Drawing.Point(0, 99);
            this.richTextBox_device3.Margin = new System.Windows.Forms.Padding(2);
            this.richTextBox_device3.Name = "richTextBox_device3";
            this.richTextBox_device3.ReadOnly = true;
            this.richTextBox_device3.Size = new System.Drawing.Size(190, 0);
            this.richTextBox_device3.TabIndex = 4;
            this.richTextBox_device3.Text = "";
            // 
            // vertical_device3_left
            // 
            this.vertical_device3_left.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vertical_device3_left.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vertical_device3_left.Location = new System.Drawing.Point(2, -277);
            this.vertical_device3_left.Margin = new System.Windows.Forms.Padding(2);
            this.vertical_device3_left.Name = "vertical_device3_left";
            this.vertical_device3_left.Size = new System.Drawing.Size(1, 268);
            this.vertical_device3_left.TabIndex = 3;
            // 
            // vertical_device3_right
            // 
            this.vertical_device3_right.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vertical_device3_right.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vertical_device3_right.Location = new System.Drawing.Point(187, -277);
            this.vertical_device3_right.Margin = new System.Windows.Forms.Padding(2);
            this.vertical_device3_right.Name = "vertical_device3_right";
            this.vertical_device3_right.Size = new System.Drawing.Size(1, 268);
            this.vertical_device3_right.TabIndex = 2;
            // 
            // pictureBox_device3
            // 
            this.pictureBox_device3.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox_device3.Location = new System.Drawing.Point(0, 10);
            this.pictureBox_device3.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox_device3.Name = "pictureBox_device3";
            this.pictureBox_device3.Size = new System.Drawing.Size(190, 89);
            this.pictureBox_device3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_device3.TabIndex = 1;
            this.pictureBox_device3.TabStop = false;
            // 
            // progressBar_device3
            // 
            this.progressBar_device3.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar_device3.Location = new System.Drawing.Point(0, 0);
            this.progressBar_device3.Margin = new System.Windows.Forms.Padding(2);
            this.progressBar_device3.Name = "progressBar_device3";
            this.progressBar_device3.Size = new System.Drawing.Size(190, 10);
            this.progressBar_device3.Step = 2;
            this.progressBar_device3.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar_device3.TabIndex = 0;
            // 
            // panel_device4
            // 
            this.panel_device4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_device4.Controls.Add(this.richTextBox_device4);
            this.panel_device4.Controls.Add(this.vertical_device4_left);
            this.panel_device4.Controls.Add(this.pictureBox_device4);
            this.panel_device4.Controls.Add(this.progressBar_device4);
            this.panel_device4.Location = new System.Drawing.Point(584, 626);
            this.panel_device4.Margin = new System.Windows.Forms.Padding(2);
            this.panel_device4.Name = "panel_device4";
            this.panel_device4.Size = new System.Drawing.Size(190, 1);
            this.panel_device4.TabIndex = 3;
            // 
            // richTextBox_device4
            // 
            this.richTextBox_device4.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox_device4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_device4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox_device4.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox_device4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.richTextBox_device4.Location = new System.Drawing.Point(0, 99);
            this.richTextBox_device4.Margin = new System.Windows.Forms.Padding(2);
            this.richTextBox_device4.Name = "richTextBox_device4";
            this.richTextBox_device4.ReadOnly = true;
            this.richTextBox_device4.Size = new System.Drawing.Size(190, 0);
            this.richTextBox_device4.TabIndex = 4;
            this.richTextBox_device4.Text = "";
            // 
            // vertical_device4_left
            // 
            this.vertical_device4_left.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vertical_device4_left.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vertical_device4_left.Location = new System.Drawing.Point(2, -277);
            this.vertical_device4_left.Margin = new System.Windows.Forms.Padding(2);
            this.vertical_device4_left.Name = "vertical_device4_left";
            this.vertical_device4_left.Size = new System.Drawing.Size(1, 268);
            this.vertical_device4_left.TabIndex = 3;
            // 
            // pictureBox_device4
            // 
            this.pictureBox_device4.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox_device4.Location = new System.Drawing.Point(0, 10);
            this.pictureBox_device4.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox_device4.Name = "pictureBox_device4";
            this.pictureBox_device4.Size = new System.Drawing.Size(190, 89);
            this.pictureBox_device4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_device4.TabIndex = 1;
            this.pictureBox_device4.TabStop = false;
            // 
            // progressBar_device4
            // 
            this.progressBar_device4.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar_device4.Location = new System.Drawing.Point(0, 0);
            this.progressBar_device4.Margin = new System.Windows.Forms.Padding(2);
            this.progressBar_device4.Name = "progressBar_device4";
            this.progressBar_device4.Size = new System.Drawing.Size(190, 10);
            this.progressBar_device4.Step = 2;
            this.progressBar_device4.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar_device4.TabIndex = 0;
            // 
            // panel_device1
            // 
            this.panel_device1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_device1.Controls.Add(this.richTextBox_device1);
            this.panel_device1.Controls.Add(this.vertical_device1_right);
            this.panel_device1.Controls.Add(this.pictureBox_device1);
            this.panel_device1.Controls.Add(this.progressBar_device1);
            this.panel_device1.Location = new System.Drawing.Point(2, 626);
            this.panel_device1.Margin = new System.Windows.Forms.Padding(2);
            this.panel_device1.Name = "panel_device1";
            this.panel_device1.Size = new System.Drawing.Size(190, 1);
            this.panel_device1.TabIndex = 2;
            // 
            // richTextBox_device1
            // 
            this.richTextBox_device1.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox_device1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_device1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox_device1.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox_device1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.richTextBox_device1.Location = new System.Drawing.Point(0, 99);
            this.richTextBox_device1.Margin = new System.Windows.Forms.Padding(2);
            this.richTextBox_device1.Name = "richTextBox_device1";
            this.richTextBox_device1.ReadOnly = true;
            this.richTextBox_device1.Size = new System.Drawing.Size(190, 0);
            this.richTextBox_device1.TabIndex = 4;
            this.richTextBox_device1.Text = "";
            this.richTextBox_device1.ZoomFactor = 2F;
            // 
            // vertical_device1_right
            // 
            this.vertical_device1_right.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vertical_device1_right.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vertical_device1_right.Location = new System.Drawing.Point(187, -277);
            this.vertical_device1_right.Margin = new System.Windows.Forms.Padding(2);
            this.vertical_device1_right.Name = "vertical_device1_right";
            this.vertical_device1_right.Size = new System.Drawing.Size(1, 268);
            this.vertical_device1_right.TabIndex = 2;
            // 
            // pictureBox_device1
            // 
            this.pictureBox_device1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox_device1.Location = new System.Drawing.Point(0, 10);
            this.pictureBox_device1.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox_device1.Name = "pictureBox_device1";
            this.pictureBox_device1.Size = new System.Drawing.Size(190, 89);
            this.pictureBox_device1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_device1.TabIndex = 1;
            this.pictureBox_device1.TabStop = false;
            // 
            // progressBar_device1
            // 
            this.progressBar_device1.BackColor = System.Drawing.SystemColors.Window;
            this.progressBar_device1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar_device1.Location = new System.Drawing.Point(0, 0);
            this.progressBar_device1.Margin = new System.Windows.Forms.Padding(2);
            this.progressBar_device1.Name = "progressBar_device1";
            this.progressBar_device1.Size = new System.Drawing.Size(190, 10);
            this.progressBar_device1.Step = 2;
            this.progressBar_device1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar_device1.TabIndex = 0;
            // 
            // panel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 4);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.richtextbox_console);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(772, 620);
            this.panel1.TabIndex = 6;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(22, 615);
            this.panel2.Margin = new System.Windows.Forms.Padding(2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(722, 1);
            this.panel2.TabIndex = 5;
            // 
            // timerCheckConfig
            // 
            this.timerCheckConfig.Interval = 30000;
            this.timerCheckConfig.Tick += new System.EventHandler(this.TimerCheckDeviceConfigs);
            // 
            // animTimer
            // 
            this.animTimer.Interval = 250;
            this.animTimer.Tick += new System.EventHandler(this.animTimer_Tick);
            // 
            // Form_main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(776, 624);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_main";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.Tag = "";
            this.Text = "SCP Client - Message Window";
            this.Activated += new System.EventHandler(this.From1_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel_device2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_device2)).EndInit();
            this.panel_device3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_device3)).EndInit();
            this.panel_device4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_device4)).EndInit();
            this.panel_device1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_device1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem showMessageWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeApplicationToolStripMenuItem;
        private System.Windows.Forms.Panel panel_device1;
        private System.Windows.Forms.Panel vertical_device1_right;
        private System.Windows.Forms.PictureBox pictureBox_device1;
        private System.Windows.Forms.ProgressBar progressBar_device1;
        private System.Windows.Forms.RichTextBox richTextBox_device1;
        private System.Windows.Forms.Panel panel_device2;
        private System.Windows.Forms.RichTextBox richTextBox_device2;
        private System.Windows.Forms.Panel vertical_device2_left;
        private System.Windows.Forms.Panel vertical_device2_right;
        private System.Windows.Forms.PictureBox pictureBox_device2;
        private System.Windows.Forms.ProgressBar progressBar_device2;
        private System.Windows.Forms.Panel panel_device3;
        private System.Windows.Forms.RichTextBox richTextBox_device3;
        private System.Windows.Forms.Panel vertical_device3_left;
        private System.Windows.Forms.Panel vertical_device3_right;
        private System.Windows.Forms.PictureBox pictureBox_device3;
        private System.Windows.Forms.ProgressBar progressBar_device3;
        private System.Windows.Forms.Panel panel_device4;
        private System.Windows.Forms.RichTextBox richTextBox_device4;
        private System.Windows.Forms.Panel vertical_device4_left;
        private System.Windows.Forms.PictureBox pictureBox_device4;
        private System.Windows.Forms.ProgressBar progressBar_device4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public System.Windows.Forms.Timer timerCheckConfig;
        public System.Windows.Forms.RichTextBox richtextbox_console;
        public System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripMenuItem legalNoticeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thirdPartySoftwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageDORVETROProfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getDORVETROProfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setDORVETROProfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem get_dorvetro_dm;
        private System.Windows.Forms.ToolStripMenuItem get_dorvetro_tm;
        private System.Windows.Forms.ToolStripMenuItem get_melon_dm;
        private System.Windows.Forms.ToolStripMenuItem get_melon_tm;
        private System.Windows.Forms.ToolStripMenuItem set_dorvetro_dm;
        private System.Windows.Forms.ToolStripMenuItem set_dorvetro_tm;
        private System.Windows.Forms.ToolStripMenuItem set_melon_dm;
        private System.Windows.Forms.ToolStripMenuItem set_melon_tm;
        private System.Windows.Forms.ToolStripMenuItem fDProfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem folderSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderGToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadAllFoldersToolStripMenuItem;
        private System.Windows.Forms.Timer animTimer;
    }
}
