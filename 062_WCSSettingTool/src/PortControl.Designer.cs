namespace WCSSettingTool
{
    partial class PortControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.HttpSPortGroup = new System.Windows.Forms.GroupBox();
            this.HttpSPortText = new System.Windows.Forms.TextBox();
            this.HttpPortLabel = new System.Windows.Forms.Label();
            this.picToolTip = new System.Windows.Forms.PictureBox();
            this.tipPort = new System.Windows.Forms.ToolTip(this.components);
            this.HttpSPortGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picToolTip)).BeginInit();
            this.SuspendLayout();
            // 
            // HttpSPortGroup
            // 
            this.HttpSPortGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.HttpSPortGroup.Controls.Add(this.HttpSPortText);
            this.HttpSPortGroup.Controls.Add(this.HttpPortLabel);
            this.HttpSPortGroup.Location = new System.Drawing.Point(3, 3);
            this.HttpSPortGroup.Name = "HttpSPortGroup";
            this.HttpSPortGroup.Size = new System.Drawing.Size(541, 81);
            this.HttpSPortGroup.TabIndex = 1;
            this.HttpSPortGroup.TabStop = false;
            this.HttpSPortGroup.Text = "Port";
            // 
            // HttpSPortText
            // 
            this.HttpSPortText.Location = new System.Drawing.Point(15, 47);
            this.HttpSPortText.Name = "HttpSPortText";
            this.HttpSPortText.Size = new System.Drawing.Size(90, 21);
            this.HttpSPortText.TabIndex = 2;
            this.HttpSPortText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HttpSPortText_KeyPress);
            this.HttpSPortText.Leave += new System.EventHandler(this.HttpSPortText_Leave);
            // 
            // HttpPortLabel
            // 
            this.HttpPortLabel.AutoSize = true;
            this.HttpPortLabel.Location = new System.Drawing.Point(12, 22);
            this.HttpPortLabel.Name = "HttpPortLabel";
            this.HttpPortLabel.Size = new System.Drawing.Size(77, 15);
            this.HttpPortLabel.TabIndex = 0;
            this.HttpPortLabel.Text = "HTTPS Port :";
            // 
            // picToolTip
            // 
            this.picToolTip.Location = new System.Drawing.Point(18, 107);
            this.picToolTip.Name = "picToolTip";
            this.picToolTip.Size = new System.Drawing.Size(22, 21);
            this.picToolTip.TabIndex = 3;
            this.picToolTip.TabStop = false;
            // 
            // PortControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picToolTip);
            this.Controls.Add(this.HttpSPortGroup);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PortControl";
            this.Size = new System.Drawing.Size(556, 445);
            this.HttpSPortGroup.ResumeLayout(false);
            this.HttpSPortGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picToolTip)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox HttpSPortGroup;
        private System.Windows.Forms.TextBox HttpSPortText;
        private System.Windows.Forms.Label HttpPortLabel;
        private System.Windows.Forms.PictureBox picToolTip;
        private System.Windows.Forms.ToolTip tipPort;
    }
}
