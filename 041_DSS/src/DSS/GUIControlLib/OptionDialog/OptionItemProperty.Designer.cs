namespace DSS.GUIControlLib.OptionDialog
{
    partial class OptionItemProperty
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelValueLabel = new System.Windows.Forms.Label();
            this.defaultValueLabel = new System.Windows.Forms.Label();
            this.inputDefaultLabel = new System.Windows.Forms.Label();
            this.barcodeScanLabel = new System.Windows.Forms.Label();
            this.labelTextBox = new System.Windows.Forms.TextBox();
            this.defaultTextBox = new System.Windows.Forms.TextBox();
            this.inputDefaultComboBox = new System.Windows.Forms.ComboBox();
            this.startNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.endNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minusLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.startNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // labelValueLabel
            // 
            this.labelValueLabel.AutoSize = true;
            this.labelValueLabel.Location = new System.Drawing.Point(12, 20);
            this.labelValueLabel.Name = "labelValueLabel";
            this.labelValueLabel.Size = new System.Drawing.Size(38, 15);
            this.labelValueLabel.TabIndex = 0;
            this.labelValueLabel.Text = "ラベル:";
            // 
            // defaultValueLabel
            // 
            this.defaultValueLabel.AutoSize = true;
            this.defaultValueLabel.Location = new System.Drawing.Point(12, 54);
            this.defaultValueLabel.Name = "defaultValueLabel";
            this.defaultValueLabel.Size = new System.Drawing.Size(66, 15);
            this.defaultValueLabel.TabIndex = 2;
            this.defaultValueLabel.Text = "デフォルト値:";
            // 
            // inputDefaultLabel
            // 
            this.inputDefaultLabel.AutoSize = true;
            this.inputDefaultLabel.Location = new System.Drawing.Point(12, 88);
            this.inputDefaultLabel.Name = "inputDefaultLabel";
            this.inputDefaultLabel.Size = new System.Drawing.Size(116, 15);
            this.inputDefaultLabel.TabIndex = 4;
            this.inputDefaultLabel.Text = "入力時の初期表示値:";
            // 
            // barcodeScanLabel
            // 
            this.barcodeScanLabel.Location = new System.Drawing.Point(12, 122);
            this.barcodeScanLabel.Name = "barcodeScanLabel";
            this.barcodeScanLabel.Size = new System.Drawing.Size(244, 54);
            this.barcodeScanLabel.TabIndex = 6;
            this.barcodeScanLabel.Text = "バーコードスキャンの開始/終了桁:";
            // 
            // labelTextBox
            // 
            this.labelTextBox.Location = new System.Drawing.Point(224, 17);
            this.labelTextBox.MaxLength = 16;
            this.labelTextBox.Name = "labelTextBox";
            this.labelTextBox.Size = new System.Drawing.Size(212, 21);
            this.labelTextBox.TabIndex = 1;
            this.labelTextBox.TextChanged += new System.EventHandler(this.labelTextBox_TextChanged);
            // 
            // defaultTextBox
            // 
            this.defaultTextBox.Location = new System.Drawing.Point(224, 51);
            this.defaultTextBox.MaxLength = 260;
            this.defaultTextBox.Name = "defaultTextBox";
            this.defaultTextBox.Size = new System.Drawing.Size(212, 21);
            this.defaultTextBox.TabIndex = 3;
            this.defaultTextBox.TextChanged += new System.EventHandler(this.defaultTextBox_TextChanged);
            // 
            // inputDefaultComboBox
            // 
            this.inputDefaultComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.inputDefaultComboBox.DropDownWidth = 200;
            this.inputDefaultComboBox.FormattingEnabled = true;
            this.inputDefaultComboBox.Location = new System.Drawing.Point(224, 80);
            this.inputDefaultComboBox.Name = "inputDefaultComboBox";
            this.inputDefaultComboBox.Size = new System.Drawing.Size(212, 23);
            this.inputDefaultComboBox.TabIndex = 5;
            this.inputDefaultComboBox.SelectedIndexChanged += new System.EventHandler(this.inputDefaultComboBox_SelectedIndexChanged);
            // 
            // startNumericUpDown
            // 
            this.startNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.startNumericUpDown.Location = new System.Drawing.Point(298, 120);
            this.startNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.startNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.startNumericUpDown.Name = "startNumericUpDown";
            this.startNumericUpDown.Size = new System.Drawing.Size(53, 21);
            this.startNumericUpDown.TabIndex = 7;
            this.startNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.startNumericUpDown.ValueChanged += new System.EventHandler(this.startNumericUpDown_ValueChanged);
            this.startNumericUpDown.Leave += new System.EventHandler(this.startNumericUpDown_Leave);
            // 
            // endNumericUpDown
            // 
            this.endNumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.endNumericUpDown.Location = new System.Drawing.Point(382, 120);
            this.endNumericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.endNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.endNumericUpDown.Name = "endNumericUpDown";
            this.endNumericUpDown.Size = new System.Drawing.Size(53, 21);
            this.endNumericUpDown.TabIndex = 9;
            this.endNumericUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.endNumericUpDown.ValueChanged += new System.EventHandler(this.endNumericUpDown_ValueChanged);
            this.endNumericUpDown.Leave += new System.EventHandler(this.startNumericUpDown_Leave);
            // 
            // minusLabel
            // 
            this.minusLabel.AutoSize = true;
            this.minusLabel.Location = new System.Drawing.Point(360, 122);
            this.minusLabel.Name = "minusLabel";
            this.minusLabel.Size = new System.Drawing.Size(11, 15);
            this.minusLabel.TabIndex = 8;
            this.minusLabel.Text = "-";
            // 
            // cancelButton
            // 
            this.cancelButton.AutoSize = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelButton.Location = new System.Drawing.Point(352, 168);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 25);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.AutoSize = true;
            this.okButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okButton.Location = new System.Drawing.Point(261, 168);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(80, 25);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // OptionItemProperty
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(444, 202);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.minusLabel);
            this.Controls.Add(this.endNumericUpDown);
            this.Controls.Add(this.startNumericUpDown);
            this.Controls.Add(this.inputDefaultComboBox);
            this.Controls.Add(this.defaultTextBox);
            this.Controls.Add(this.labelTextBox);
            this.Controls.Add(this.barcodeScanLabel);
            this.Controls.Add(this.inputDefaultLabel);
            this.Controls.Add(this.defaultValueLabel);
            this.Controls.Add(this.labelValueLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "OptionItemProperty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.startNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelValueLabel;
        private System.Windows.Forms.Label defaultValueLabel;
        private System.Windows.Forms.Label inputDefaultLabel;
        private System.Windows.Forms.Label barcodeScanLabel;
        private System.Windows.Forms.TextBox labelTextBox;
        private System.Windows.Forms.TextBox defaultTextBox;
        private System.Windows.Forms.ComboBox inputDefaultComboBox;
        private System.Windows.Forms.NumericUpDown startNumericUpDown;
        private System.Windows.Forms.NumericUpDown endNumericUpDown;
        private System.Windows.Forms.Label minusLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
    }
}
