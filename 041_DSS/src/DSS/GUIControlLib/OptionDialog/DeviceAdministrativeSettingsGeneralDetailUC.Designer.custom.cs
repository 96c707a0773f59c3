/*
 * Lays out the general administrative settings panel as four LockGroupBox groups stacked at y 8,
 * 120, 240 and 304: permission check boxes, splash message radio buttons with a custom text box,
 * slide switch radio buttons, and alarm check boxes. Every check box and radio button is wired to
 * a change handler in the other half of the class. The custom text box starts disabled and takes
 * at most 34 characters.
 */
namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceAdministrativeSettingsGeneralDetailUC
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the container; a finalizer call skips straight to the
            // base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceAdministrativeSettingsGeneralDetailUC));
            this.grpPermission = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.chkProhibitRewButton = new System.Windows.Forms.CheckBox();
            this.chkProhibitSetMenu = new System.Windows.Forms.CheckBox();
            this.chkProhibitDelFile = new System.Windows.Forms.CheckBox();
            this.grpSplashMessage = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.txtCustom = new CommonGUI.Control.CharWrapTextBox();
            this.rbtCustom = new System.Windows.Forms.RadioButton();
            this.rbtTimeOfDaty = new System.Windows.Forms.RadioButton();
            this.grpSlideSwitchGuide = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.rbtSlideSwitchOff = new System.Windows.Forms.RadioButton();
            this.rbtSlideSwitchOn = new System.Windows.Forms.RadioButton();
            this.grpAlarm = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.chkRecording = new System.Windows.Forms.CheckBox();
            this.chkButtonOperation = new System.Windows.Forms.CheckBox();
            this.chkNotification = new System.Windows.Forms.CheckBox();
            this.chkPreEnd = new System.Windows.Forms.CheckBox();
            this.chkError = new System.Windows.Forms.CheckBox();
            this.grpPermission.SuspendLayout();
            this.grpSplashMessage.SuspendLayout();
            this.grpSlideSwitchGuide.SuspendLayout();
            this.grpAlarm.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPermission
            // 
            this.grpPermission.Controls.Add(this.chkProhibitRewButton);
            this.grpPermission.Controls.Add(this.chkProhibitSetMenu);
            this.grpPermission.Controls.Add(this.chkProhibitDelFile);
            this.grpPermission.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpPermission.ExecudeControls")));
            this.grpPermission.Location = new System.Drawing.Point(16, 8);
            this.grpPermission.Name = "grpPermission";
            this.grpPermission.Size = new System.Drawing.Size(330, 100);
            this.grpPermission.TabIndex = 0;
            this.grpPermission.TabStop = false;
            // 
            // chkProhibitRewButton
            // 
            this.chkProhibitRewButton.AutoSize = true;
            this.chkProhibitRewButton.Location = new System.Drawing.Point(16, 72);
            this.chkProhibitRewButton.Name = "chkProhibitRewButton";
            this.chkProhibitRewButton.Size = new System.Drawing.Size(15, 14);
            this.chkProhibitRewButton.TabIndex = 2;
            this.chkProhibitRewButton.UseVisualStyleBackColor = true;
            this.chkProhibitRewButton.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // chkProhibitSetMenu
            // 
            this.chkProhibitSetMenu.AutoSize = true;
            this.chkProhibitSetMenu.Location = new System.Drawing.Point(16, 48);
            this.chkProhibitSetMenu.Name = "chkProhibitSetMenu";
            this.chkProhibitSetMenu.Size = new System.Drawing.Size(15, 14);
            this.chkProhibitSetMenu.TabIndex = 1;
            this.chkProhibitSetMenu.UseVisualStyleBackColor = true;
            this.chkProhibitSetMenu.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // chkProhibitDelFile
            // 
            this.chkProhibitDelFile.AutoSize = true;
            this.chkProhibitDelFile.Location = new System.Drawing.Point(16, 24);
            this.chkProhibitDelFile.Name = "chkProhibitDelFile";
            this.chkProhibitDelFile.Size = new System.Drawing.Size(15, 14);
            this.chkProhibitDelFile.TabIndex = 0;
            this.chkProhibitDelFile.UseVisualStyleBackColor = true;
            this.chkProhibitDelFile.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // grpSplashMessage
            // 
            this.grpSplashMessage.Controls.Add(this.txtCustom);
            this.grpSplashMessage.Controls.Add(this.rbtCustom);
            this.grpSplashMessage.Controls.Add(this.rbtTimeOfDaty);
            this.grpSplashMessage.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpSplashMessage.ExecudeControls")));
            this.grpSplashMessage.Location = new System.Drawing.Point(16, 120);
            this.grpSplashMessage.Name = "grpSplashMessage";
            this.grpSplashMessage.Size = new System.Drawing.Size(330, 108);
            this.grpSplashMessage.TabIndex = 1;
            this.grpSplashMessage.TabStop = false;
            // 
            // txtCustom
            // 
            this.txtCustom.Enabled = false;
            this.txtCustom.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCustom.Location = new System.Drawing.Point(52, 68);
            this.txtCustom.MaxLength = 34;
            this.txtCustom.Multiline = true;
            this.txtCustom.Name = "txtCustom";
            this.txtCustom.Size = new System.Drawing.Size(120, 30);
            this.txtCustom.TabIndex = 2;
            this.txtCustom.TextChanged += new System.EventHandler(this.txtCustom_TextChanged);
            // 
            // rbtCustom
            // 
            this.rbtCustom.AutoSize = true;
            this.rbtCustom.Location = new System.Drawing.Point(16, 48);
            this.rbtCustom.Name = "rbtCustom";
            this.rbtCustom.Size = new System.Drawing.Size(14, 13);
            this.rbtCustom.TabIndex = 1;
            this.rbtCustom.TabStop = true;
            this.rbtCustom.UseVisualStyleBackColor = true;
            this.rbtCustom.CheckedChanged += new System.EventHandler(this.rbtCustom_CheckedChanged);
            // 
            // rbtTimeOfDaty
            // 
            this.rbtTimeOfDaty.AutoSize = true;
            this.rbtTimeOfDaty.Checked = true;
            this.rbtTimeOfDaty.Location = new System.Drawing.Point(16, 20);
            this.rbtTimeOfDaty.Name = "rbtTimeOfDaty";
            this.rbtTimeOfDaty.Size = new System.Drawing.Size(14, 13);
            this.rbtTimeOfDaty.TabIndex = 0;
            this.rbtTimeOfDaty.TabStop = true;
            this.rbtTimeOfDaty.UseVisualStyleBackColor = true;
            this.rbtTimeOfDaty.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpSlideSwitchGuide
            // 
            this.grpSlideSwitchGuide.Controls.Add(this.rbtSlideSwitchOff);
            this.grpSlideSwitchGuide.Controls.Add(this.rbtSlideSwitchOn);
            this.grpSlideSwitchGuide.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpSlideSwitchGuide.ExecudeControls")));
            this.grpSlideSwitchGuide.Location = new System.Drawing.Point(16, 240);
            this.grpSlideSwitchGuide.Name = "grpSlideSwitchGuide";
            this.grpSlideSwitchGuide.Size = new System.Drawing.Size(330, 50);
            this.grpSlideSwitchGuide.TabIndex = 2;
            this.grpSlideSwitchGuide.TabStop = false;
            // 
            // rbtSlideSwitchOff
            // 
            this.rbtSlideSwitchOff.AutoSize = true;
            this.rbtSlideSwitchOff.Location = new System.Drawing.Point(120, 20);
            this.rbtSlideSwitchOff.Name = "rbtSlideSwitchOff";
            this.rbtSlideSwitchOff.Size = new System.Drawing.Size(14, 13);
            this.rbtSlideSwitchOff.TabIndex = 1;
            this.rbtSlideSwitchOff.UseVisualStyleBackColor = true;
            this.rbtSlideSwitchOff.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtSlideSwitchOn
            // 
            this.rbtSlideSwitchOn.AutoSize = true;
            this.rbtSlideSwitchOn.Checked = true;
            this.rbtSlideSwitchOn.Location = new System.Drawing.Point(16, 20);
            this.rbtSlideSwitchOn.Name = "rbtSlideSwitchOn";
            this.rbtSlideSwitchOn.Size = new System.Drawing.Size(14, 13);
            this.rbtSlideSwitchOn.TabIndex = 0;
            this.rbtSlideSwitchOn.TabStop = true;
            this.rbtSlideSwitchOn.UseVisualStyleBackColor = true;
            this.rbtSlideSwitchOn.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpAlarm
            // 
            this.grpAlarm.Controls.Add(this.chkRecording);
            this.grpAlarm.Controls.Add(this.chkButtonOperation);
            this.grpAlarm.Controls.Add(this.chkNotification);
            this.grpAlarm.Controls.Add(this.chkPreEnd);
            this.grpAlarm.Controls.Add(this.chkError);
            this.grpAlarm.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpAlarm.ExecudeControls")));
            this.grpAlarm.Location = new System.Drawing.Point(16, 304);
            this.grpAlarm.Name = "grpAlarm";
            this.grpAlarm.Size = new System.Drawing.Size(330, 104);
            this.grpAlarm.TabIndex = 3;
            this.grpAlarm.TabStop = false;
            // 
            // chkRecording
            // 
            this.chkRecording.AutoSize = true;
            this.chkRecording.Location = new System.Drawing.Point(16, 72);
            this.chkRecording.Name = "chkRecording";
            this.chkRecording.Size = new System.Drawing.Size(93, 16);
            this.chkRecording.TabIndex = 4;
            this.chkRecording.Text = "chkRecording";
            this.chkRecording.UseVisualStyleBackColor = true;
            this.chkRecording.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // chkButtonOperation
            // 
            this.chkButtonOperation.AutoSize = true;
            this.chkButtonOperation.Location = new System.Drawing.Point(152, 48);
            this.chkButtonOperation.Name = "chkButtonOperation";
            this.chkButtonOperation.Size = new System.Drawing.Size(125, 16);
            this.chkButtonOperation.TabIndex = 3;
            this.chkButtonOperation.Text = "chkButtonOperation";
            this.chkButtonOperation.UseVisualStyleBackColor = true;
            this.chkButtonOperation.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // chkNotification
            // 
            this.chkNotification.AutoSize = true;
            this.chkNotification.Location = new System.Drawing.Point(16, 48);
            this.chkNotification.Name = "chkNotification";
            this.chkNotification.Size = new System.Drawing.Size(101, 16);
            this.chkNotification.TabIndex = 2;
            this.chkNotification.Text = "chkNotification";
            this.chkNotification.UseVisualStyleBackColor = true;
            this.chkNotification.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // chkPreEnd
            // 
            this.chkPreEnd.AutoSize = true;
            this.chkPreEnd.Location = new System.Drawing.Point(152, 24);
            this.chkPreEnd.Name = "chkPreEnd";
            this.chkPreEnd.Size = new System.Drawing.Size(15, 14);
            this.chkPreEnd.TabIndex = 1;
            this.chkPreEnd.UseVisualStyleBackColor = true;
            this.chkPreEnd.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // chkError
            // 
            this.chkError.AutoSize = true;
            this.chkError.Location = new System.Drawing.Point(16, 24);
            this.chkError.Name = "chkError";
            this.chkError.Size = new System.Drawing.Size(15, 14);
            this.chkError.TabIndex = 0;
            this.chkError.UseVisualStyleBackColor = true;
            this.chkError.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // DeviceAdministrativeSettingsGeneralDetailUC
            // 
            this.Controls.Add(this.grpAlarm);
            this.Controls.Add(this.grpSlideSwitchGuide);
            this.Controls.Add(this.grpSplashMessage);
            this.Controls.Add(this.grpPermission);
            this.Name = "DeviceAdministrativeSettingsGeneralDetailUC";
            this.grpPermission.ResumeLayout(false);
            this.grpPermission.PerformLayout();
            this.grpSplashMessage.ResumeLayout(false);
            this.grpSplashMessage.PerformLayout();
            this.grpSlideSwitchGuide.ResumeLayout(false);
            this.grpSlideSwitchGuide.PerformLayout();
            this.grpAlarm.ResumeLayout(false);
            this.grpAlarm.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LockGroupBox grpPermission;
        /// <summary>
        /// The slot this box takes at y 48 is the one HideMenuButtonCheckBoxSetting closes by
        /// moving the REW box up 25.
        /// </summary>
        private System.Windows.Forms.CheckBox chkProhibitSetMenu;
        private System.Windows.Forms.CheckBox chkProhibitDelFile;
        private LockGroupBox grpSplashMessage;
        private LockGroupBox grpSlideSwitchGuide;
        private LockGroupBox grpAlarm;
        private CommonGUI.Control.CharWrapTextBox txtCustom;
        private System.Windows.Forms.RadioButton rbtCustom;
        private System.Windows.Forms.RadioButton rbtTimeOfDaty;
        private System.Windows.Forms.RadioButton rbtSlideSwitchOff;
        private System.Windows.Forms.RadioButton rbtSlideSwitchOn;
        private System.Windows.Forms.CheckBox chkNotification;
        private System.Windows.Forms.CheckBox chkPreEnd;
        private System.Windows.Forms.CheckBox chkError;
        private System.Windows.Forms.CheckBox chkButtonOperation;
        private System.Windows.Forms.CheckBox chkProhibitRewButton;
        private System.Windows.Forms.CheckBox chkRecording;
    }
}
