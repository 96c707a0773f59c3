using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceButtonFunctionDetailUC
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceButtonFunctionDetailUC));
            this.lnkAssign = new System.Windows.Forms.LinkLabel();
            this.grpDirectRecording = new LockGroupBox();
            this.directRecordingWindowDataGridView = new System.Windows.Forms.DataGridView();
            this.grpMainWindow = new LockGroupBox();
            this.mainWindowDataGridView = new System.Windows.Forms.DataGridView();
            this.lblInformation = new System.Windows.Forms.Label();
            this.grpVoiceRecognition = new LockGroupBox();
            this.lvwVoiceRecognition = new ListViewEx();
            this.grpDirectRecording.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.directRecordingWindowDataGridView)).BeginInit();
            this.grpMainWindow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainWindowDataGridView)).BeginInit();
            this.grpVoiceRecognition.SuspendLayout();
            this.SuspendLayout();
            // 
            // lnkAssign
            // 
            this.lnkAssign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkAssign.Location = new System.Drawing.Point(352, 56);
            this.lnkAssign.Name = "lnkAssign";
            this.lnkAssign.Size = new System.Drawing.Size(254, 15);
            this.lnkAssign.TabIndex = 1;
            this.lnkAssign.TabStop = true;
            this.lnkAssign.Text = "linkLabel1";
            this.lnkAssign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkAssign.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAssign_LinkClicked);
            // 
            // grpDirectRecording
            // 
            this.grpDirectRecording.Controls.Add(this.directRecordingWindowDataGridView);
            this.grpDirectRecording.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpDirectRecording.ExecudeControls")));
            this.grpDirectRecording.Location = new System.Drawing.Point(16, 216);
            this.grpDirectRecording.Name = "grpDirectRecording";
            this.grpDirectRecording.Size = new System.Drawing.Size(528, 128);
            this.grpDirectRecording.TabIndex = 3;
            this.grpDirectRecording.TabStop = false;
            this.grpDirectRecording.Text = "groupBox2";
            // 
            // directRecordingWindowDataGridView
            // 
            this.directRecordingWindowDataGridView.AllowUserToAddRows = false;
            this.directRecordingWindowDataGridView.AllowUserToDeleteRows = false;
            this.directRecordingWindowDataGridView.AllowUserToResizeColumns = false;
            this.directRecordingWindowDataGridView.AllowUserToResizeRows = false;
            this.directRecordingWindowDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.directRecordingWindowDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.directRecordingWindowDataGridView.Location = new System.Drawing.Point(17, 24);
            this.directRecordingWindowDataGridView.MultiSelect = false;
            this.directRecordingWindowDataGridView.Name = "directRecordingWindowDataGridView";
            this.directRecordingWindowDataGridView.RowHeadersVisible = false;
            this.directRecordingWindowDataGridView.RowTemplate.Height = 21;
            this.directRecordingWindowDataGridView.Size = new System.Drawing.Size(495, 88);
            this.directRecordingWindowDataGridView.TabIndex = 0;
            this.directRecordingWindowDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdButtonFunction_CellValueChanged);
            this.directRecordingWindowDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgrdButtonFunction_CurrentCellDirtyStateChanged);
            // 
            // grpMainWindow
            // 
            this.grpMainWindow.Controls.Add(this.mainWindowDataGridView);
            this.grpMainWindow.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpMainWindow.ExecudeControls")));
            this.grpMainWindow.Location = new System.Drawing.Point(16, 72);
            this.grpMainWindow.Name = "grpMainWindow";
            this.grpMainWindow.Size = new System.Drawing.Size(528, 128);
            this.grpMainWindow.TabIndex = 2;
            this.grpMainWindow.TabStop = false;
            this.grpMainWindow.Text = "groupBox1";
            // 
            // mainWindowDataGridView
            // 
            this.mainWindowDataGridView.AllowUserToAddRows = false;
            this.mainWindowDataGridView.AllowUserToDeleteRows = false;
            this.mainWindowDataGridView.AllowUserToResizeColumns = false;
            this.mainWindowDataGridView.AllowUserToResizeRows = false;
            this.mainWindowDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.mainWindowDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mainWindowDataGridView.Location = new System.Drawing.Point(16, 24);
            this.mainWindowDataGridView.MultiSelect = false;
            this.mainWindowDataGridView.Name = "mainWindowDataGridView";
            this.mainWindowDataGridView.RowHeadersVisible = false;
            this.mainWindowDataGridView.RowTemplate.Height = 21;
            this.mainWindowDataGridView.Size = new System.Drawing.Size(496, 88);
            this.mainWindowDataGridView.TabIndex = 0;
            this.mainWindowDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdButtonFunction_CellValueChanged);
            this.mainWindowDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgrdButtonFunction_CurrentCellDirtyStateChanged);
            // 
            // lblInformation
            // 
            this.lblInformation.Location = new System.Drawing.Point(16, 8);
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.Size = new System.Drawing.Size(540, 38);
            this.lblInformation.TabIndex = 0;
            this.lblInformation.Text = "label1";
            // 
            // grpVoiceRecognition
            // 
            this.grpVoiceRecognition.Controls.Add(this.lvwVoiceRecognition);
            this.grpVoiceRecognition.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpVoiceRecognition.ExecudeControls")));
            this.grpVoiceRecognition.Location = new System.Drawing.Point(16, 360);
            this.grpVoiceRecognition.Name = "grpVoiceRecognition";
            this.grpVoiceRecognition.Size = new System.Drawing.Size(528, 128);
            this.grpVoiceRecognition.TabIndex = 4;
            this.grpVoiceRecognition.TabStop = false;
            this.grpVoiceRecognition.Text = "Voice Recognition";
            // 
            // lvwVoiceRecognition
            // 
            this.lvwVoiceRecognition.FullRowSelect = true;
            this.lvwVoiceRecognition.GridLines = true;
            this.lvwVoiceRecognition.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwVoiceRecognition.HideSelection = false;
            this.lvwVoiceRecognition.Location = new System.Drawing.Point(16, 20);
            this.lvwVoiceRecognition.MultiSelect = false;
            this.lvwVoiceRecognition.Name = "lvwVoiceRecognition";
            this.lvwVoiceRecognition.Size = new System.Drawing.Size(496, 92);
            this.lvwVoiceRecognition.TabIndex = 0;
            this.lvwVoiceRecognition.UseCompatibleStateImageBehavior = false;
            this.lvwVoiceRecognition.View = System.Windows.Forms.View.Details;
            // 
            // DeviceButtonFunctionDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpVoiceRecognition);
            this.Controls.Add(this.lnkAssign);
            this.Controls.Add(this.grpDirectRecording);
            this.Controls.Add(this.grpMainWindow);
            this.Controls.Add(this.lblInformation);
            this.Name = "DeviceButtonFunctionDetailUC";
            this.grpDirectRecording.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.directRecordingWindowDataGridView)).EndInit();
            this.grpMainWindow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainWindowDataGridView)).EndInit();
            this.grpVoiceRecognition.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.LinkLabel lnkAssign;
        private LockGroupBox grpDirectRecording;
        private LockGroupBox grpMainWindow;
        private System.Windows.Forms.Label lblInformation;
        private System.Windows.Forms.DataGridView mainWindowDataGridView;
        private System.Windows.Forms.DataGridView directRecordingWindowDataGridView;
        private LockGroupBox grpVoiceRecognition;
        private ListViewEx lvwVoiceRecognition;
    }
}
