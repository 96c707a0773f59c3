using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
   
    partial class MainWindow
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.downloadLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.folderSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.downloadFolderAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFolderBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFolderCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFolderDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFolderEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFolderFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFolderGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.legalNoticesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trademarksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thirdPartySoftwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Minoza File Downloader";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.downloadLogToolStripMenuItem,
            this.toolStripSeparator1,
            this.folderSettingsToolStripMenuItem,
            this.optionSettingsToolStripMenuItem,
            this.toolStripSeparator2,
            this.downloadFolderAToolStripMenuItem,
            this.downloadFolderBToolStripMenuItem,
            this.downloadFolderCToolStripMenuItem,
            this.downloadFolderDToolStripMenuItem,
            this.downloadFolderEToolStripMenuItem,
            this.downloadFolderFToolStripMenuItem,
            this.downloadFolderGToolStripMenuItem,
            this.downloadAllToolStripMenuItem,
            this.toolStripSeparator3,
            this.helpToolStripMenuItem,
            this.legalNoticesToolStripMenuItem,
            this.versionInformationToolStripMenuItem,
            this.toolStripSeparator4,
            this.exitToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(192, 380);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // downloadLogToolStripMenuItem
            // 
            this.downloadLogToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noItemToolStripMenuItem});
            this.downloadLogToolStripMenuItem.Name = "downloadLogToolStripMenuItem";
            this.downloadLogToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.downloadLogToolStripMenuItem.Text = "Download &Log";
            // 
            // noItemToolStripMenuItem
            // 
            this.noItemToolStripMenuItem.Enabled = false;
            this.noItemToolStripMenuItem.Name = "noItemToolStripMenuItem";
            this.noItemToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.noItemToolStripMenuItem.Text = "(None)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(188, 6);
            // 
            // folderSettingsToolStripMenuItem
            // 
            this.folderSettingsToolStripMenuItem.Name = "folderSettingsToolStripMenuItem";
            this.folderSettingsToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.folderSettingsToolStripMenuItem.Text = "Folder &Settings...";
            this.folderSettingsToolStripMenuItem.Click += new System.EventHandler(this.folderSettingsToolStripMenuItem_Click);
            // 
            // optionSettingsToolStripMenuItem
            // 
            this.optionSettingsToolStripMenuItem.Name = "optionSettingsToolStripMenuItem";
            this.optionSettingsToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.optionSettingsToolStripMenuItem.Text = "&Option Settings...";
            this.optionSettingsToolStripMenuItem.Click += new System.EventHandler(this.optionSettingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(188, 6);
            // 
            // downloadFolderAToolStripMenuItem
            // 
            this.downloadFolderAToolStripMenuItem.Enabled = false;
            this.downloadFolderAToolStripMenuItem.Name = "downloadFolderAToolStripMenuItem";
            this.downloadFolderAToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.downloadFolderAToolStripMenuItem.Text = "Download Folder &A";
            this.downloadFolderAToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderAToolStripMenuItem_Click);
            // 
            // downloadFolderBToolStripMenuItem
            // 
            this.downloadFolderBToolStripMenuItem.Enabled = false;
            this.downloadFolderBToolStripMenuItem.Name = "downloadFolderBToolStripMenuItem";
            this.downloadFolderBToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.downloadFolderBToolStripMenuItem.Text = "Download Folder &B";
            this.downloadFolderBToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderBToolStripMenuItem_Click);
            // 
            // downloadFolderCToolStripMenuItem
            // 
            this.downloadFolderCToolStripMenuItem.Enabled = false;
            this.downloadFolderCToolStripMenuItem.Name = "downloadFolderCToolStripMenuItem";
            this.downloadFolderCToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.downloadFolderCToolStripMenuItem.Text = "Download Folder &C";
            this.downloadFolderCToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderCToolStripMenuItem_Click);
            // 
            // downloadFolderDToolStripMenuItem
            // 
            this.downloadFolderDToolStripMenuItem.Enabled = false;
            this.downloadFolderDToolStripMenuItem.Name = "downloadFolderDToolStripMenuItem";
            this.downloadFolderDToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.downloadFolderDToolStripMenuItem.Text = "Download Folder &D";
            this.downloadFolderDToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderDToolStripMenuItem_Click);
            // 
            // downloadFolderEToolStripMenuItem
            // 
            this.downloadFolderEToolStripMenuItem.Enabled = false;
            this.downloadFolderEToolStripMenuItem.Name = "downloadFolderEToolStripMenuItem";
            this.downloadFolderEToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.downloadFolderEToolStripMenuItem.Text = "Download Folder &E";
            this.downloadFolderEToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderEToolStripMenuItem_Click);
            // 
            // downloadFolderFToolStripMenuItem
            // 
            this.downloadFolderFToolStripMenuItem.Enabled = false;
            this.downloadFolderFToolStripMenuItem.Name = "downloadFolderFToolStripMenuItem";
            this.downloadFolderFToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.downloadFolderFToolStripMenuItem.Text = "Download Folder &F";
            this.downloadFolderFToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderFToolStripMenuItem_Click);
            // 
            // downloadFolderGToolStripMenuItem
            // 
            this.downloadFolderGToolStripMenuItem.Enabled = false;
            this.downloadFolderGToolStripMenuItem.Name = "downloadFolderGToolStripMenuItem";
            this.downloadFolderGToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.downloadFolderGToolStripMenuItem.Text = "Download Folder &G";
            this.downloadFolderGToolStripMenuItem.Click += new System.EventHandler(this.downloadFolderGToolStripMenuItem_Click);
            // 
            // downloadAllToolStripMenuItem
            // 
            this.downloadAllToolStripMenuItem.Enabled = false;
            this.downloadAllToolStripMenuItem.Name = "downloadAllToolStripMenuItem";
            this.downloadAllToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.downloadAllToolStripMenuItem.Text = "Do&wnload All";
            this.downloadAllToolStripMenuItem.Click += new System.EventHandler(this.downloadAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(188, 6);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // legalNoticesToolStripMenuItem
            // 
            this.legalNoticesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.trademarksToolStripMenuItem,
            this.thirdPartySoftwareToolStripMenuItem});
            this.legalNoticesToolStripMenuItem.Name = "legalNoticesToolStripMenuItem";
            this.legalNoticesToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.legalNoticesToolStripMenuItem.Text = "Legal &Notices";
            // 
            // trademarksToolStripMenuItem
            // 
            this.trademarksToolStripMenuItem.Name = "trademarksToolStripMenuItem";
            this.trademarksToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.trademarksToolStripMenuItem.Text = "&Trademarks";
            this.trademarksToolStripMenuItem.Click += new System.EventHandler(this.trademarksToolStripMenuItem_Click);
            // 
            // thirdPartySoftwareToolStripMenuItem
            // 
            this.thirdPartySoftwareToolStripMenuItem.Name = "thirdPartySoftwareToolStripMenuItem";
            this.thirdPartySoftwareToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.thirdPartySoftwareToolStripMenuItem.Text = "Third &Party Software";
            this.thirdPartySoftwareToolStripMenuItem.Click += new System.EventHandler(this.thirdPartySoftwareToolStripMenuItem_Click);
            // 
            // versionInformationToolStripMenuItem
            // 
            this.versionInformationToolStripMenuItem.Name = "versionInformationToolStripMenuItem";
            this.versionInformationToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.versionInformationToolStripMenuItem.Text = "&Version Information";
            this.versionInformationToolStripMenuItem.Click += new System.EventHandler(this.versionInformationToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(188, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(116, 22);
            this.ControlBox = false;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainWindow";
            this.ShowInTaskbar = false;
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 通知アイコン。
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon;

        /// <summary>
        /// 通知アイコンのコンテキストメニュー。
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;

        /// <summary>
        /// コンテキストメニュー・ﾀﾞｳﾝﾛｰﾄﾞﾛｸﾞ。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem downloadLogToolStripMenuItem;
        
        /// <summary>
        /// コンテキストメニュー・セパレータ。
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// コンテキストメニュー・フォルダ設定。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem folderSettingsToolStripMenuItem;

        /// <summary>
        /// コンテキストメニュー・オプション設定。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem optionSettingsToolStripMenuItem;

        /// <summary>
        /// コンテキストメニュー・セパレータ。
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// A フォルダ ダウンロード。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem downloadFolderAToolStripMenuItem;

        /// <summary>
        /// B フォルダ ダウンロード。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem downloadFolderBToolStripMenuItem;

        /// <summary>
        /// C フォルダ ダウンロード。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem downloadFolderCToolStripMenuItem;

        /// <summary>
        /// D フォルダ ダウンロード。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem downloadFolderDToolStripMenuItem;

        /// <summary>
        /// E フォルダ ダウンロード。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem downloadFolderEToolStripMenuItem;

        /// <summary>
        /// F フォルダ ダウンロード。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem downloadFolderFToolStripMenuItem;

        /// <summary>
        /// G フォルダ ダウンロード。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem downloadFolderGToolStripMenuItem;

        /// <summary>
        /// すべてのフォルダ ダウンロード。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem downloadAllToolStripMenuItem;

        /// <summary>
        /// コンテキストメニュー・セパレータ。
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

        /// <summary>
        /// コンテキストメニュー・ヘルプ。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;

        /// <summary>
        /// コンテキストメニュー・バージョン情報。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem versionInformationToolStripMenuItem;

        /// <summary>
        /// コンテキストメニュー・セパレータ。
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;

        /// <summary>
        /// [Context Menu] Exit
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        
        /// <summary>
        /// コンテキストメニュー・なし。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem noItemToolStripMenuItem;

        /// <summary>
        /// [Context Menu] Legal Notices submenu.
        /// </summary>
        private ToolStripMenuItem legalNoticesToolStripMenuItem;
        
        /// <summary>
        /// [Context Menu] Trademarks
        /// </summary>
        private ToolStripMenuItem trademarksToolStripMenuItem;
        
        /// <summary>
        /// [Context Menu] Third Party Software
        /// </summary>
        private ToolStripMenuItem thirdPartySoftwareToolStripMenuItem;


        /// <summary>
        /// アイコンのアニメーション情報を格納する構造体。
        /// </summary>
        private struct AnimationIconInformation
        {
            /// <summary>
            /// 1ﾌﾚｰﾑ表示用ｱｲｺﾝ。
            /// </summary>
            public System.Drawing.Icon[] FrameIcons;

            /// <summary>
            /// 1ﾌﾚｰﾑ表示用ｱｲｺﾝ(ﾃﾞﾊﾞｯｸﾞﾛｸﾞ)。
            /// </summary>
            public System.Drawing.Icon[] DebugLogFrameIcons;

            /// <summary>
            /// 更新対象ﾌﾚｰﾑのｲﾝﾃﾞｯｸｽ。
            /// </summary>
            public int CurrentFrameIndex;

            /// <summary>
            /// ﾌﾚｰﾑ更新用ﾀｲﾏｰ。
            /// </summary>
            public System.Windows.Forms.Timer FrameChangeTimer;
        }

        /// <summary>
        /// エラー種別に対応したﾒｯｾｰｼﾞを格納する構造体。
        /// </summary>
        private struct MessageBoxInfo
        {
            /// <summary>
            /// 表示対象のﾒｯｾｰｼﾞに関するString.xmlのｸﾞﾛｰｻﾘID。
            /// </summary>
            public int GlossaryID;

            /// <summary>
            /// ﾒｯｾｰｼﾞﾀﾞｲｱﾛｸﾞに表示するﾎﾞﾀﾝの種類を指定する列挙値。
            /// </summary>
            public MessageBoxButtons Buttons;

            /// <summary>
            /// ﾒｯｾｰｼﾞﾀﾞｲｱﾛｸﾞに表示するｱｲｺﾝの種類を指定する列挙値。
            /// </summary>
            public MessageBoxIcon Icon;

            /// <summary>
            /// 構造体を設定する。
            /// </summary>
            /// <param name="glossaryID">メッセージのグローサリID</param>
            /// <param name="buttons">メッセージダイアログ・ボタン種別</param>
            /// <param name="icon">メッセージダイアログ・アイコン種別</param>
            public MessageBoxInfo(int glossaryID, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                this.GlossaryID = glossaryID;
                this.Buttons = buttons;
                this.Icon = icon;
            }
        }

    }

}
