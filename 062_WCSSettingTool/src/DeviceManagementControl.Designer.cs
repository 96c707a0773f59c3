namespace WCSSettingTool
{
    partial class DeviceManagementControl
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
            this.DeviceManagementGroup = new System.Windows.Forms.GroupBox();
            this.btnConnectionTest = new System.Windows.Forms.Button();
            this.labelExample = new System.Windows.Forms.Label();
            this.deviceManagementCheckBox = new System.Windows.Forms.CheckBox();
            this.SCPServerText = new System.Windows.Forms.TextBox();
            this.labelSCPServer = new System.Windows.Forms.Label();
            this.DeviceManagementGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // DeviceManagementGroup
            // 
            this.DeviceManagementGroup.Controls.Add(this.btnConnectionTest);
            this.DeviceManagementGroup.Controls.Add(this.labelExample);
            this.DeviceManagementGroup.Controls.Add(this.deviceManagementCheckBox);
            this.DeviceManagementGroup.Controls.Add(this.SCPServerText);
            this.DeviceManagementGroup.Controls.Add(this.labelSCPServer);
            this.DeviceManagementGroup.Location = new System.Drawing.Point(3, 3);
            this.DeviceManagementGroup.Name = "DeviceManagementGroup";
            this.DeviceManagementGroup.Size = new System.Drawing.Size(541, 130);
            this.DeviceManagementGroup.TabIndex = 0;
            this.DeviceManagementGroup.TabStop = false;
            this.DeviceManagementGroup.Text = "Device management";
            // 
            // btnConnectionTest
            // 
            this.btnConnectionTest.Location = new System.Drawing.Point(359, 63);
            this.btnConnectionTest.Name = "btnConnectionTest";
            this.btnConnectionTest.Size = new System.Drawing.Size(176, 23);
            this.btnConnectionTest.TabIndex = 3;
            this.btnConnectionTest.Text = "Connection Test";
            this.btnConnectionTest.UseVisualStyleBackColor = true;
            this.btnConnectionTest.Click += new System.EventHandler(this.button1_Click);
            // 
            // labelExample
            // 
            this.labelExample.AutoSize = true;
            this.labelExample.Location = new System.Drawing.Point(29, 99);
            this.labelExample.Name = "labelExample";
            this.labelExample.Size = new System.Drawing.Size(72, 15);
            this.labelExample.TabIndex = 4;
            this.labelExample.Text = "for Example";
            // 
            // deviceManagementCheckBox
            // 
            this.deviceManagementCheckBox.AutoSize = true;
            this.deviceManagementCheckBox.Location = new System.Drawing.Point(6, 20);
            this.deviceManagementCheckBox.Name = "deviceManagementCheckBox";
            this.deviceManagementCheckBox.Size = new System.Drawing.Size(180, 19);
            this.deviceManagementCheckBox.TabIndex = 0;
            this.deviceManagementCheckBox.Text = "Enable device management";
            this.deviceManagementCheckBox.UseVisualStyleBackColor = true;
            this.deviceManagementCheckBox.CheckedChanged += new System.EventHandler(this.deviceManagementCheckBox_CheckedChanged);
            // 
            // SCPServerText
            // 
            this.SCPServerText.Location = new System.Drawing.Point(32, 64);
            this.SCPServerText.Name = "SCPServerText";
            this.SCPServerText.Size = new System.Drawing.Size(321, 21);
            this.SCPServerText.TabIndex = 2;
            // 
            // labelSCPServer
            // 
            this.labelSCPServer.AutoSize = true;
            this.labelSCPServer.Location = new System.Drawing.Point(29, 46);
            this.labelSCPServer.Name = "labelSCPServer";
            this.labelSCPServer.Size = new System.Drawing.Size(240, 15);
            this.labelSCPServer.TabIndex = 1;
            this.labelSCPServer.Text = "SCP Server address: (with http:// or https://)";
            // 
            // DeviceManagementControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DeviceManagementGroup);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DeviceManagementControl";
            this.Size = new System.Drawing.Size(556, 445);
            this.DeviceManagementGroup.ResumeLayout(false);
            this.DeviceManagementGroup.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox DeviceManagementGroup;
        private System.Windows.Forms.Label labelSCPServer;
        private System.Windows.Forms.TextBox SCPServerText;
        private System.Windows.Forms.Label labelExample;
        private System.Windows.Forms.CheckBox deviceManagementCheckBox;
        private System.Windows.Forms.Button btnConnectionTest;
    }
}
