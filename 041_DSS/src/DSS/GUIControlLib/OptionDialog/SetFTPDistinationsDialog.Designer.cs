namespace DSS.GUIControlLib.OptionDialog
{
    partial class SetFTPDistinationsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.toButton = new System.Windows.Forms.Button();
            this.profileListView = new System.Windows.Forms.ListView();
            this.sendButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.controlPanel = new System.Windows.Forms.Panel();
            this.optionPanel = new System.Windows.Forms.Panel();
            this.checkDialogCheckBox = new System.Windows.Forms.CheckBox();
            this.autoSendCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.fileItemListView = new System.Windows.Forms.ListView();
            this.controlPanel.SuspendLayout();
            this.optionPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toButton
            // 
            this.toButton.Location = new System.Drawing.Point(12, 22);
            this.toButton.Name = "toButton";
            this.toButton.Size = new System.Drawing.Size(45, 23);
            this.toButton.TabIndex = 0;
            this.toButton.UseVisualStyleBackColor = true;
            this.toButton.Click += new System.EventHandler(this.To_Click);
            // 
            // profileListView
            // 
            this.profileListView.FullRowSelect = true;
            this.profileListView.Location = new System.Drawing.Point(63, 22);
            this.profileListView.Name = "profileListView";
            this.profileListView.Size = new System.Drawing.Size(601, 94);
            this.profileListView.TabIndex = 1;
            this.profileListView.UseCompatibleStateImageBehavior = false;
            this.profileListView.View = System.Windows.Forms.View.Details;
            // 
            // sendButton
            // 
            this.sendButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sendButton.Enabled = false;
            this.sendButton.Location = new System.Drawing.Point(510, 7);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(75, 23);
            this.sendButton.TabIndex = 0;
            this.sendButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(591, 7);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // controlPanel
            // 
            this.controlPanel.Controls.Add(this.sendButton);
            this.controlPanel.Controls.Add(this.cancelButton);
            this.controlPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlPanel.Location = new System.Drawing.Point(0, 300);
            this.controlPanel.Name = "controlPanel";
            this.controlPanel.Size = new System.Drawing.Size(678, 42);
            this.controlPanel.TabIndex = 4;
            // 
            // optionPanel
            // 
            this.optionPanel.Controls.Add(this.checkDialogCheckBox);
            this.optionPanel.Controls.Add(this.autoSendCheckBox);
            this.optionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.optionPanel.Location = new System.Drawing.Point(0, 255);
            this.optionPanel.Name = "optionPanel";
            this.optionPanel.Size = new System.Drawing.Size(678, 45);
            this.optionPanel.TabIndex = 3;
            // 
            // checkDialogCheckBox
            // 
            this.checkDialogCheckBox.AutoSize = true;
            this.checkDialogCheckBox.Location = new System.Drawing.Point(63, 25);
            this.checkDialogCheckBox.Name = "checkDialogCheckBox";
            this.checkDialogCheckBox.Size = new System.Drawing.Size(15, 14);
            this.checkDialogCheckBox.TabIndex = 1;
            this.checkDialogCheckBox.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.checkDialogCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.checkDialogCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoSendCheckBox
            // 
            this.autoSendCheckBox.AutoSize = true;
            this.autoSendCheckBox.Location = new System.Drawing.Point(63, 5);
            this.autoSendCheckBox.Name = "autoSendCheckBox";
            this.autoSendCheckBox.Size = new System.Drawing.Size(15, 14);
            this.autoSendCheckBox.TabIndex = 0;
            this.autoSendCheckBox.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.fileItemListView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 121);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(678, 134);
            this.panel1.TabIndex = 2;
            // 
            // fileItemListView
            // 
            this.fileItemListView.GridLines = true;
            this.fileItemListView.Location = new System.Drawing.Point(63, 3);
            this.fileItemListView.Name = "fileItemListView";
            this.fileItemListView.Size = new System.Drawing.Size(601, 117);
            this.fileItemListView.TabIndex = 0;
            this.fileItemListView.UseCompatibleStateImageBehavior = false;
            this.fileItemListView.View = System.Windows.Forms.View.Details;
            // 
            // SetFTPDistinationsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(678, 342);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.optionPanel);
            this.Controls.Add(this.controlPanel);
            this.Controls.Add(this.profileListView);
            this.Controls.Add(this.toButton);
            this.Name = "SetFTPDistinationsDialog";
            this.controlPanel.ResumeLayout(false);
            this.optionPanel.ResumeLayout(false);
            this.optionPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button toButton;
        private System.Windows.Forms.ListView profileListView;
        private System.Windows.Forms.Button sendButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Panel controlPanel;
        private System.Windows.Forms.Panel optionPanel;
        private System.Windows.Forms.CheckBox checkDialogCheckBox;
        private System.Windows.Forms.CheckBox autoSendCheckBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView fileItemListView;
    }
}
