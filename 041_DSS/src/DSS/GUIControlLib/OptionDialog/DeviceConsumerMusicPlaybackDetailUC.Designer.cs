namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceConsumerMusicPlaybackDetailUC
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
            this.grpPlayMode = new System.Windows.Forms.GroupBox();
            this.rbtAllRepeat = new System.Windows.Forms.RadioButton();
            this.rbtAll = new System.Windows.Forms.RadioButton();
            this.rbtFolderRepeat = new System.Windows.Forms.RadioButton();
            this.rbtFolder = new System.Windows.Forms.RadioButton();
            this.rbtFileRepeat = new System.Windows.Forms.RadioButton();
            this.rbtFile = new System.Windows.Forms.RadioButton();
            this.grpRandomMode = new System.Windows.Forms.GroupBox();
            this.rbtRandomModeOn = new System.Windows.Forms.RadioButton();
            this.rbtRandomModeOff = new System.Windows.Forms.RadioButton();
            this.grpEqualizer = new System.Windows.Forms.GroupBox();
            this.lblMinus10db = new System.Windows.Forms.Label();
            this.lbl0db = new System.Windows.Forms.Label();
            this.lblPlus10db = new System.Windows.Forms.Label();
            this.lbl12kHz = new System.Windows.Forms.Label();
            this.lbl1kHz = new System.Windows.Forms.Label();
            this.lbl4kHz = new System.Windows.Forms.Label();
            this.lbl250Hz = new System.Windows.Forms.Label();
            this.lbl60Hz = new System.Windows.Forms.Label();
            this.tkbEqualizer12kHz = new System.Windows.Forms.TrackBar();
            this.tkbEqualizer4kHz = new System.Windows.Forms.TrackBar();
            this.tkbEqualizer1kHz = new System.Windows.Forms.TrackBar();
            this.tkbEqualizer250Hz = new System.Windows.Forms.TrackBar();
            this.tkbEqualizer60Hz = new System.Windows.Forms.TrackBar();
            this.cboEqualizer = new System.Windows.Forms.ComboBox();
            this.grpWOW = new System.Windows.Forms.GroupBox();
            this.cboWOW = new System.Windows.Forms.ComboBox();
            this.rbtWOWLow = new System.Windows.Forms.RadioButton();
            this.rbtWOWHigh = new System.Windows.Forms.RadioButton();
            this.rbtWOWOff = new System.Windows.Forms.RadioButton();
            this.rbtWOWMiddle = new System.Windows.Forms.RadioButton();
            this.grpEuphony = new System.Windows.Forms.GroupBox();
            this.rbtEuphonyNatural = new System.Windows.Forms.RadioButton();
            this.rbtEuphonyOff = new System.Windows.Forms.RadioButton();
            this.rbtEuphonyPower = new System.Windows.Forms.RadioButton();
            this.rbtEuphonyWide = new System.Windows.Forms.RadioButton();
            this.grpPlayMode.SuspendLayout();
            this.grpRandomMode.SuspendLayout();
            this.grpEqualizer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkbEqualizer12kHz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbEqualizer4kHz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbEqualizer1kHz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbEqualizer250Hz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbEqualizer60Hz)).BeginInit();
            this.grpWOW.SuspendLayout();
            this.grpEuphony.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPlayMode
            // 
            this.grpPlayMode.Controls.Add(this.rbtAllRepeat);
            this.grpPlayMode.Controls.Add(this.rbtAll);
            this.grpPlayMode.Controls.Add(this.rbtFolderRepeat);
            this.grpPlayMode.Controls.Add(this.rbtFolder);
            this.grpPlayMode.Controls.Add(this.rbtFileRepeat);
            this.grpPlayMode.Controls.Add(this.rbtFile);
            this.grpPlayMode.Location = new System.Drawing.Point(8, 2);
            this.grpPlayMode.Name = "grpPlayMode";
            this.grpPlayMode.Size = new System.Drawing.Size(265, 123);
            this.grpPlayMode.TabIndex = 0;
            this.grpPlayMode.TabStop = false;
            this.grpPlayMode.Text = "grpPlayMode";
            // 
            // rbtAllRepeat
            // 
            this.rbtAllRepeat.AutoSize = true;
            this.rbtAllRepeat.Location = new System.Drawing.Point(118, 96);
            this.rbtAllRepeat.Name = "rbtAllRepeat";
            this.rbtAllRepeat.Size = new System.Drawing.Size(108, 21);
            this.rbtAllRepeat.TabIndex = 5;
            this.rbtAllRepeat.Text = "rbtAllRepeat";
            this.rbtAllRepeat.UseVisualStyleBackColor = true;
            // 
            // rbtAll
            // 
            this.rbtAll.AutoSize = true;
            this.rbtAll.Location = new System.Drawing.Point(15, 96);
            this.rbtAll.Name = "rbtAll";
            this.rbtAll.Size = new System.Drawing.Size(61, 21);
            this.rbtAll.TabIndex = 4;
            this.rbtAll.Text = "rbtAll";
            this.rbtAll.UseVisualStyleBackColor = true;
            // 
            // rbtFolderRepeat
            // 
            this.rbtFolderRepeat.Location = new System.Drawing.Point(118, 56);
            this.rbtFolderRepeat.Name = "rbtFolderRepeat";
            this.rbtFolderRepeat.Size = new System.Drawing.Size(140, 38);
            this.rbtFolderRepeat.TabIndex = 3;
            this.rbtFolderRepeat.Text = "rbtFolderRepeat";
            this.rbtFolderRepeat.UseVisualStyleBackColor = true;
            // 
            // rbtFolder
            // 
            this.rbtFolder.AutoSize = true;
            this.rbtFolder.Location = new System.Drawing.Point(15, 65);
            this.rbtFolder.Name = "rbtFolder";
            this.rbtFolder.Size = new System.Drawing.Size(87, 21);
            this.rbtFolder.TabIndex = 2;
            this.rbtFolder.Text = "rbtFolder";
            this.rbtFolder.UseVisualStyleBackColor = true;
            // 
            // rbtFileRepeat
            // 
            this.rbtFileRepeat.Location = new System.Drawing.Point(118, 18);
            this.rbtFileRepeat.Name = "rbtFileRepeat";
            this.rbtFileRepeat.Size = new System.Drawing.Size(140, 38);
            this.rbtFileRepeat.TabIndex = 1;
            this.rbtFileRepeat.Text = "rbtFileRepeat";
            this.rbtFileRepeat.UseVisualStyleBackColor = true;
            // 
            // rbtFile
            // 
            this.rbtFile.AutoSize = true;
            this.rbtFile.Location = new System.Drawing.Point(15, 27);
            this.rbtFile.Name = "rbtFile";
            this.rbtFile.Size = new System.Drawing.Size(69, 21);
            this.rbtFile.TabIndex = 0;
            this.rbtFile.Text = "rbtFile";
            this.rbtFile.UseVisualStyleBackColor = true;
            // 
            // grpRandomMode
            // 
            this.grpRandomMode.Controls.Add(this.rbtRandomModeOn);
            this.grpRandomMode.Controls.Add(this.rbtRandomModeOff);
            this.grpRandomMode.Location = new System.Drawing.Point(8, 127);
            this.grpRandomMode.Name = "grpRandomMode";
            this.grpRandomMode.Size = new System.Drawing.Size(265, 50);
            this.grpRandomMode.TabIndex = 1;
            this.grpRandomMode.TabStop = false;
            this.grpRandomMode.Text = "grpRandomMode";
            // 
            // rbtRandomModeOn
            // 
            this.rbtRandomModeOn.AutoSize = true;
            this.rbtRandomModeOn.Location = new System.Drawing.Point(15, 20);
            this.rbtRandomModeOn.Name = "rbtRandomModeOn";
            this.rbtRandomModeOn.Size = new System.Drawing.Size(157, 21);
            this.rbtRandomModeOn.TabIndex = 0;
            this.rbtRandomModeOn.Text = "rbtRandomModeOn";
            this.rbtRandomModeOn.UseVisualStyleBackColor = true;
            // 
            // rbtRandomModeOff
            // 
            this.rbtRandomModeOff.AutoSize = true;
            this.rbtRandomModeOff.Location = new System.Drawing.Point(120, 20);
            this.rbtRandomModeOff.Name = "rbtRandomModeOff";
            this.rbtRandomModeOff.Size = new System.Drawing.Size(157, 21);
            this.rbtRandomModeOff.TabIndex = 1;
            this.rbtRandomModeOff.Text = "rbtRandomModeOff";
            this.rbtRandomModeOff.UseVisualStyleBackColor = true;
            // 
            // grpEqualizer
            // 
            this.grpEqualizer.Controls.Add(this.lblMinus10db);
            this.grpEqualizer.Controls.Add(this.lbl0db);
            this.grpEqualizer.Controls.Add(this.lblPlus10db);
            this.grpEqualizer.Controls.Add(this.lbl12kHz);
            this.grpEqualizer.Controls.Add(this.lbl1kHz);
            this.grpEqualizer.Controls.Add(this.lbl4kHz);
            this.grpEqualizer.Controls.Add(this.lbl250Hz);
            this.grpEqualizer.Controls.Add(this.lbl60Hz);
            this.grpEqualizer.Controls.Add(this.tkbEqualizer12kHz);
            this.grpEqualizer.Controls.Add(this.tkbEqualizer4kHz);
            this.grpEqualizer.Controls.Add(this.tkbEqualizer1kHz);
            this.grpEqualizer.Controls.Add(this.tkbEqualizer250Hz);
            this.grpEqualizer.Controls.Add(this.tkbEqualizer60Hz);
            this.grpEqualizer.Controls.Add(this.cboEqualizer);
            this.grpEqualizer.Location = new System.Drawing.Point(8, 215);
            this.grpEqualizer.Name = "grpEqualizer";
            this.grpEqualizer.Size = new System.Drawing.Size(344, 181);
            this.grpEqualizer.TabIndex = 4;
            this.grpEqualizer.TabStop = false;
            this.grpEqualizer.Text = "grpEqualizer";
            // 
            // lblMinus10db
            // 
            this.lblMinus10db.AutoSize = true;
            this.lblMinus10db.Location = new System.Drawing.Point(6, 134);
            this.lblMinus10db.Name = "lblMinus10db";
            this.lblMinus10db.Size = new System.Drawing.Size(92, 17);
            this.lblMinus10db.TabIndex = 3;
            this.lblMinus10db.Text = "lblMinus10db";
            // 
            // lbl0db
            // 
            this.lbl0db.AutoSize = true;
            this.lbl0db.Location = new System.Drawing.Point(17, 94);
            this.lbl0db.Name = "lbl0db";
            this.lbl0db.Size = new System.Drawing.Size(46, 17);
            this.lbl0db.TabIndex = 2;
            this.lbl0db.Text = "lbl0db";
            // 
            // lblPlus10db
            // 
            this.lblPlus10db.AutoSize = true;
            this.lblPlus10db.Location = new System.Drawing.Point(6, 54);
            this.lblPlus10db.Name = "lblPlus10db";
            this.lblPlus10db.Size = new System.Drawing.Size(83, 17);
            this.lblPlus10db.TabIndex = 1;
            this.lblPlus10db.Text = "lblPlus10db";
            // 
            // lbl12kHz
            // 
            this.lbl12kHz.Location = new System.Drawing.Point(265, 152);
            this.lbl12kHz.Name = "lbl12kHz";
            this.lbl12kHz.Size = new System.Drawing.Size(55, 15);
            this.lbl12kHz.TabIndex = 13;
            this.lbl12kHz.Text = "lbl12kHz";
            this.lbl12kHz.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl1kHz
            // 
            this.lbl1kHz.Location = new System.Drawing.Point(155, 152);
            this.lbl1kHz.Name = "lbl1kHz";
            this.lbl1kHz.Size = new System.Drawing.Size(55, 15);
            this.lbl1kHz.TabIndex = 9;
            this.lbl1kHz.Text = "lbl1kHz";
            this.lbl1kHz.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl4kHz
            // 
            this.lbl4kHz.Location = new System.Drawing.Point(210, 152);
            this.lbl4kHz.Name = "lbl4kHz";
            this.lbl4kHz.Size = new System.Drawing.Size(55, 15);
            this.lbl4kHz.TabIndex = 11;
            this.lbl4kHz.Text = "lbl4kHz";
            this.lbl4kHz.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl250Hz
            // 
            this.lbl250Hz.Location = new System.Drawing.Point(100, 152);
            this.lbl250Hz.Name = "lbl250Hz";
            this.lbl250Hz.Size = new System.Drawing.Size(55, 15);
            this.lbl250Hz.TabIndex = 7;
            this.lbl250Hz.Text = "lbl250Hz";
            this.lbl250Hz.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl60Hz
            // 
            this.lbl60Hz.Location = new System.Drawing.Point(45, 152);
            this.lbl60Hz.Name = "lbl60Hz";
            this.lbl60Hz.Size = new System.Drawing.Size(55, 15);
            this.lbl60Hz.TabIndex = 5;
            this.lbl60Hz.Text = "lbl60Hz";
            this.lbl60Hz.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tkbEqualizer12kHz
            // 
            this.tkbEqualizer12kHz.Location = new System.Drawing.Point(270, 49);
            this.tkbEqualizer12kHz.Minimum = -10;
            this.tkbEqualizer12kHz.Name = "tkbEqualizer12kHz";
            this.tkbEqualizer12kHz.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tkbEqualizer12kHz.Size = new System.Drawing.Size(56, 105);
            this.tkbEqualizer12kHz.TabIndex = 12;
            this.tkbEqualizer12kHz.TickFrequency = 10;
            this.tkbEqualizer12kHz.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // tkbEqualizer4kHz
            // 
            this.tkbEqualizer4kHz.Location = new System.Drawing.Point(215, 49);
            this.tkbEqualizer4kHz.Minimum = -10;
            this.tkbEqualizer4kHz.Name = "tkbEqualizer4kHz";
            this.tkbEqualizer4kHz.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tkbEqualizer4kHz.Size = new System.Drawing.Size(56, 105);
            this.tkbEqualizer4kHz.TabIndex = 10;
            this.tkbEqualizer4kHz.TickFrequency = 10;
            this.tkbEqualizer4kHz.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // tkbEqualizer1kHz
            // 
            this.tkbEqualizer1kHz.Location = new System.Drawing.Point(160, 49);
            this.tkbEqualizer1kHz.Minimum = -10;
            this.tkbEqualizer1kHz.Name = "tkbEqualizer1kHz";
            this.tkbEqualizer1kHz.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tkbEqualizer1kHz.Size = new System.Drawing.Size(56, 105);
            this.tkbEqualizer1kHz.TabIndex = 8;
            this.tkbEqualizer1kHz.TickFrequency = 10;
            this.tkbEqualizer1kHz.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // tkbEqualizer250Hz
            // 
            this.tkbEqualizer250Hz.Location = new System.Drawing.Point(105, 49);
            this.tkbEqualizer250Hz.Minimum = -10;
            this.tkbEqualizer250Hz.Name = "tkbEqualizer250Hz";
            this.tkbEqualizer250Hz.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tkbEqualizer250Hz.Size = new System.Drawing.Size(56, 105);
            this.tkbEqualizer250Hz.TabIndex = 6;
            this.tkbEqualizer250Hz.TickFrequency = 10;
            this.tkbEqualizer250Hz.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // tkbEqualizer60Hz
            // 
            this.tkbEqualizer60Hz.Location = new System.Drawing.Point(50, 49);
            this.tkbEqualizer60Hz.Minimum = -10;
            this.tkbEqualizer60Hz.Name = "tkbEqualizer60Hz";
            this.tkbEqualizer60Hz.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tkbEqualizer60Hz.Size = new System.Drawing.Size(56, 105);
            this.tkbEqualizer60Hz.TabIndex = 4;
            this.tkbEqualizer60Hz.TickFrequency = 10;
            this.tkbEqualizer60Hz.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // cboEqualizer
            // 
            this.cboEqualizer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEqualizer.FormattingEnabled = true;
            this.cboEqualizer.Location = new System.Drawing.Point(86, 20);
            this.cboEqualizer.Name = "cboEqualizer";
            this.cboEqualizer.Size = new System.Drawing.Size(148, 25);
            this.cboEqualizer.TabIndex = 0;
            // 
            // grpWOW
            // 
            this.grpWOW.Controls.Add(this.cboWOW);
            this.grpWOW.Controls.Add(this.rbtWOWLow);
            this.grpWOW.Controls.Add(this.rbtWOWHigh);
            this.grpWOW.Controls.Add(this.rbtWOWOff);
            this.grpWOW.Controls.Add(this.rbtWOWMiddle);
            this.grpWOW.Location = new System.Drawing.Point(284, 2);
            this.grpWOW.Name = "grpWOW";
            this.grpWOW.Size = new System.Drawing.Size(260, 105);
            this.grpWOW.TabIndex = 2;
            this.grpWOW.TabStop = false;
            this.grpWOW.Text = "grpWOW";
            // 
            // cboWOW
            // 
            this.cboWOW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWOW.FormattingEnabled = true;
            this.cboWOW.Location = new System.Drawing.Point(20, 20);
            this.cboWOW.Name = "cboWOW";
            this.cboWOW.Size = new System.Drawing.Size(161, 25);
            this.cboWOW.TabIndex = 0;
            // 
            // rbtWOWLow
            // 
            this.rbtWOWLow.AutoSize = true;
            this.rbtWOWLow.Location = new System.Drawing.Point(120, 50);
            this.rbtWOWLow.Name = "rbtWOWLow";
            this.rbtWOWLow.Size = new System.Drawing.Size(115, 21);
            this.rbtWOWLow.TabIndex = 2;
            this.rbtWOWLow.Text = "rbtWOWLow";
            this.rbtWOWLow.UseVisualStyleBackColor = true;
            // 
            // rbtWOWHigh
            // 
            this.rbtWOWHigh.AutoSize = true;
            this.rbtWOWHigh.Location = new System.Drawing.Point(120, 75);
            this.rbtWOWHigh.Name = "rbtWOWHigh";
            this.rbtWOWHigh.Size = new System.Drawing.Size(117, 21);
            this.rbtWOWHigh.TabIndex = 4;
            this.rbtWOWHigh.Text = "rbtWOWHigh";
            this.rbtWOWHigh.UseVisualStyleBackColor = true;
            // 
            // rbtWOWOff
            // 
            this.rbtWOWOff.AutoSize = true;
            this.rbtWOWOff.Location = new System.Drawing.Point(15, 50);
            this.rbtWOWOff.Name = "rbtWOWOff";
            this.rbtWOWOff.Size = new System.Drawing.Size(108, 21);
            this.rbtWOWOff.TabIndex = 1;
            this.rbtWOWOff.Text = "rbtWOWOff";
            this.rbtWOWOff.UseVisualStyleBackColor = true;
            // 
            // rbtWOWMiddle
            // 
            this.rbtWOWMiddle.AutoSize = true;
            this.rbtWOWMiddle.Location = new System.Drawing.Point(15, 75);
            this.rbtWOWMiddle.Name = "rbtWOWMiddle";
            this.rbtWOWMiddle.Size = new System.Drawing.Size(129, 21);
            this.rbtWOWMiddle.TabIndex = 3;
            this.rbtWOWMiddle.Text = "rbtWOWMiddle";
            this.rbtWOWMiddle.UseVisualStyleBackColor = true;
            // 
            // grpEuphony
            // 
            this.grpEuphony.Controls.Add(this.rbtEuphonyNatural);
            this.grpEuphony.Controls.Add(this.rbtEuphonyOff);
            this.grpEuphony.Controls.Add(this.rbtEuphonyPower);
            this.grpEuphony.Controls.Add(this.rbtEuphonyWide);
            this.grpEuphony.Location = new System.Drawing.Point(284, 127);
            this.grpEuphony.Name = "grpEuphony";
            this.grpEuphony.Size = new System.Drawing.Size(260, 85);
            this.grpEuphony.TabIndex = 3;
            this.grpEuphony.TabStop = false;
            this.grpEuphony.Text = "grpEuphony";
            // 
            // rbtEuphonyNatural
            // 
            this.rbtEuphonyNatural.Location = new System.Drawing.Point(120, 19);
            this.rbtEuphonyNatural.Name = "rbtEuphonyNatural";
            this.rbtEuphonyNatural.Size = new System.Drawing.Size(135, 38);
            this.rbtEuphonyNatural.TabIndex = 1;
            this.rbtEuphonyNatural.Text = "rbtEuphonyNatural";
            this.rbtEuphonyNatural.UseVisualStyleBackColor = true;
            // 
            // rbtEuphonyOff
            // 
            this.rbtEuphonyOff.AutoSize = true;
            this.rbtEuphonyOff.Location = new System.Drawing.Point(15, 28);
            this.rbtEuphonyOff.Name = "rbtEuphonyOff";
            this.rbtEuphonyOff.Size = new System.Drawing.Size(123, 21);
            this.rbtEuphonyOff.TabIndex = 0;
            this.rbtEuphonyOff.Text = "rbtEuphonyOff";
            this.rbtEuphonyOff.UseVisualStyleBackColor = true;
            // 
            // rbtEuphonyPower
            // 
            this.rbtEuphonyPower.AutoSize = true;
            this.rbtEuphonyPower.Location = new System.Drawing.Point(120, 58);
            this.rbtEuphonyPower.Name = "rbtEuphonyPower";
            this.rbtEuphonyPower.Size = new System.Drawing.Size(145, 21);
            this.rbtEuphonyPower.TabIndex = 3;
            this.rbtEuphonyPower.Text = "rbtEuphonyPower";
            this.rbtEuphonyPower.UseVisualStyleBackColor = true;
            // 
            // rbtEuphonyWide
            // 
            this.rbtEuphonyWide.AutoSize = true;
            this.rbtEuphonyWide.Location = new System.Drawing.Point(15, 58);
            this.rbtEuphonyWide.Name = "rbtEuphonyWide";
            this.rbtEuphonyWide.Size = new System.Drawing.Size(137, 21);
            this.rbtEuphonyWide.TabIndex = 2;
            this.rbtEuphonyWide.Text = "rbtEuphonyWide";
            this.rbtEuphonyWide.UseVisualStyleBackColor = true;
            // 
            // DeviceConsumerMusicPlaybackDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpEqualizer);
            this.Controls.Add(this.grpWOW);
            this.Controls.Add(this.grpEuphony);
            this.Controls.Add(this.grpRandomMode);
            this.Controls.Add(this.grpPlayMode);
            this.Name = "DeviceConsumerMusicPlaybackDetailUC";
            this.grpPlayMode.ResumeLayout(false);
            this.grpPlayMode.PerformLayout();
            this.grpRandomMode.ResumeLayout(false);
            this.grpRandomMode.PerformLayout();
            this.grpEqualizer.ResumeLayout(false);
            this.grpEqualizer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkbEqualizer12kHz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbEqualizer4kHz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbEqualizer1kHz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbEqualizer250Hz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tkbEqualizer60Hz)).EndInit();
            this.grpWOW.ResumeLayout(false);
            this.grpWOW.PerformLayout();
            this.grpEuphony.ResumeLayout(false);
            this.grpEuphony.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpPlayMode;
        private System.Windows.Forms.RadioButton rbtAllRepeat;
        private System.Windows.Forms.RadioButton rbtAll;
        private System.Windows.Forms.RadioButton rbtFolderRepeat;
        private System.Windows.Forms.RadioButton rbtFolder;
        private System.Windows.Forms.RadioButton rbtFileRepeat;
        private System.Windows.Forms.RadioButton rbtFile;
        private System.Windows.Forms.GroupBox grpRandomMode;
        private System.Windows.Forms.GroupBox grpEqualizer;
        private System.Windows.Forms.GroupBox grpWOW;
        private System.Windows.Forms.GroupBox grpEuphony;
        private System.Windows.Forms.RadioButton rbtRandomModeOn;
        private System.Windows.Forms.RadioButton rbtRandomModeOff;
        private System.Windows.Forms.ComboBox cboWOW;
        private System.Windows.Forms.RadioButton rbtWOWLow;
        private System.Windows.Forms.RadioButton rbtWOWHigh;
        private System.Windows.Forms.RadioButton rbtWOWOff;
        private System.Windows.Forms.RadioButton rbtWOWMiddle;
        private System.Windows.Forms.RadioButton rbtEuphonyNatural;
        private System.Windows.Forms.RadioButton rbtEuphonyOff;
        private System.Windows.Forms.RadioButton rbtEuphonyPower;
        private System.Windows.Forms.RadioButton rbtEuphonyWide;
        private System.Windows.Forms.TrackBar tkbEqualizer60Hz;
        private System.Windows.Forms.ComboBox cboEqualizer;
        private System.Windows.Forms.Label lblMinus10db;
        private System.Windows.Forms.Label lbl0db;
        private System.Windows.Forms.Label lblPlus10db;
        private System.Windows.Forms.Label lbl12kHz;
        private System.Windows.Forms.Label lbl1kHz;
        private System.Windows.Forms.Label lbl4kHz;
        private System.Windows.Forms.Label lbl250Hz;
        private System.Windows.Forms.Label lbl60Hz;
        private System.Windows.Forms.TrackBar tkbEqualizer12kHz;
        private System.Windows.Forms.TrackBar tkbEqualizer4kHz;
        private System.Windows.Forms.TrackBar tkbEqualizer1kHz;
        private System.Windows.Forms.TrackBar tkbEqualizer250Hz;
    }
}
