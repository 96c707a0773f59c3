/*
 * Edits the automatic purge settings for a folder: whether purging is on, a period from 1 to 99,
 * and a unit of month, week or day. The default constructor puts the controls in a group box
 * headed by an enable checkbox. The controls stay disabled until the box is checked. The
 * constructor that takes a bool moves the period controls onto the form itself and hides the
 * checkbox and group, giving a smaller dialog with the controls always enabled. SaveFolder and
 * DeleteFileLabel both replace the label text, so the one set last decides what the label shows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// Summary description for PurgeSettingsDialog.
	/// </summary>
	public class PurgeSettingsDialog : DialogForm
	{
		#region コントロール

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.CheckBox enablePurgeCheckBox;
		private System.Windows.Forms.ComboBox unitConboBox;
		private System.Windows.Forms.Label informationLabel;
		private System.Windows.Forms.NumericUpDown periodNumericUpdown;
		private System.Windows.Forms.GroupBox _grpEnable;
		#endregion
		#region プロパティ

		/// <summary>
		/// EnablePurge
		/// </summary>
		public bool EnablePurge
		{
			get
			{
				// Setting this to true raises CheckedChanged, which enables the period controls.
				// Setting the value the box already has raises no event.
				return enablePurgeCheckBox.Checked;
			}
			set
			{
				enablePurgeCheckBox.Checked = value;
			}
		}
		
		/// <summary>
		/// Period
		/// </summary>
		public int Period
		{
			get
			{
				// The designer limits the value to 1 through 99, so the cast keeps the whole
				// number. Setting a value outside that range makes NumericUpDown throw
				// ArgumentOutOfRangeException.
				return (int)periodNumericUpdown.Value;
			}
			set
			{
				periodNumericUpdown.Value = value;
			}
		}
		
		/// <summary>
		/// Unit
		/// </summary>
		public OptionManagement.FolderPeriodUnit Unit
		{
			get
			{
				// Combo indexes are one below the enum values: index 0 (month) is 1, index 1
				// (week) is 2 and index 2 (day) is 3. With no selection, index -1 gives 0.
				return (OptionManagement.FolderPeriodUnit)(unitConboBox.SelectedIndex + 1);
			}
			set
			{
                // Setting an enum value of 0 gives index -1, which clears the selection.
                unitConboBox.SelectedIndex = (int)value - 1;
			}
		}

        public DSS.FileOperationLib.FolderType SaveFolder
		{
			set
			{
                // Picks the label text for the folder being purged. Folder types not listed here
                // leave the label unchanged.
                switch (value)
				{
                    case DSS.FileOperationLib.FolderType.Outbox:
						informationLabel.Text = DSS.GUIResourceLib.Glossary.GetString(1959);
						break;
                    case DSS.FileOperationLib.FolderType.Processed:
						informationLabel.Text = DSS.GUIResourceLib.Glossary.GetString(1965);
						break;
                    case DSS.FileOperationLib.FolderType.ProcessedD:
						informationLabel.Text = DSS.GUIResourceLib.Glossary.GetString(4245);
						break;
                    case DSS.FileOperationLib.FolderType.FaxSendComp:
						informationLabel.Text = DSS.GUIResourceLib.Glossary.GetString(1958);
						break;
				}
			}
		}

        public DSS.FileOperationLib.FolderType DeleteFileLabel
        {
            set
            {
                // Outbox and Processed share one text. ProcessedD and FaxSendComp each have their
                // own.
                switch (value)
                {
                    case DSS.FileOperationLib.FolderType.Outbox:
                    case DSS.FileOperationLib.FolderType.Processed:
                        informationLabel.Text = DSS.GUIResourceLib.Glossary.GetString(3209); //ファイルを自動削除する[DS]
                        break;
                    case DSS.FileOperationLib.FolderType.ProcessedD:
                        informationLabel.Text = DSS.GUIResourceLib.Glossary.GetString(4284); //ファイルを自動削除する[認識済み口述]
                        break;
                    case DSS.FileOperationLib.FolderType.FaxSendComp:
                        informationLabel.Text = DSS.GUIResourceLib.Glossary.GetString(4285); //ファイルを自動削除する[送信完了]
                        break;
                }
            }
        }
		#endregion

		#region 内部フィールド
		private string titleText;
		private string informationText;
		private string enablePurgeText;
		private string monthText;
		private string weekText;
		private string dayText;
		private string okText;
		private string cancelText;
		#endregion

		#region Constructor

		/// <summary>
		/// Builds the checkbox layout with the period controls disabled until purging is enabled.
		/// </summary>
		public PurgeSettingsDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			InitializePurgeSettingsDialogComponent();
		}

        /// <summary>
        /// Builds the compact layout without the enable checkbox.
        /// </summary>
        public PurgeSettingsDialog(bool target)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            InitializePurgeTargetSettings();
        }

        #endregion

        #region Privateメソッド

        #region 文字列リソースの設定
        private void InitializePurgeSettingsDialogComponent()
		{
			titleText = DSS.GUIResourceLib.Glossary.GetString(2740);
			informationText = DSS.GUIResourceLib.Glossary.GetString(3209);
			enablePurgeText = DSS.GUIResourceLib.Glossary.GetString(2738);
			monthText = DSS.GUIResourceLib.Glossary.GetString(2541);
			weekText =  DSS.GUIResourceLib.Glossary.GetString(2542);
			dayText = DSS.GUIResourceLib.Glossary.GetString(2792);
			okText = DSS.GUIResourceLib.Glossary.GetString(1110);
			cancelText = DSS.GUIResourceLib.Glossary.GetString(1014);

			//文字列の割り当て
			this.Text = titleText;
			informationLabel.Text = informationText;
			enablePurgeCheckBox.Text = enablePurgeText;
			okButton.Text = okText;
			cancelButton.Text = cancelText;
			// The order in which items are added must stay month, week, day to match the index
			// mapping used by Unit.
			unitConboBox.Items.Add(monthText);
			unitConboBox.Items.Add(weekText);
			unitConboBox.Items.Add(dayText);
		}

		private void InitializePurgeTargetSettings()
		{
			titleText = DSS.GUIResourceLib.Glossary.GetString(2740);
			informationText = DSS.GUIResourceLib.Glossary.GetString(2739);
			monthText = DSS.GUIResourceLib.Glossary.GetString(2541);
			weekText = DSS.GUIResourceLib.Glossary.GetString(2542);
			dayText = DSS.GUIResourceLib.Glossary.GetString(2792);
			okText = DSS.GUIResourceLib.Glossary.GetString(1110);
			cancelText = DSS.GUIResourceLib.Glossary.GetString(1014);

            // These controls are moved from the group box onto the form before the group is
            // hidden, because hiding a container also hides its children.
            _grpEnable.Controls.Remove(informationLabel);
			_grpEnable.Controls.Remove(periodNumericUpdown);
			_grpEnable.Controls.Remove(unitConboBox);
			_grpEnable.Controls.Remove(okButton);
			_grpEnable.Controls.Remove(cancelButton);
	
			this.Controls.Add(informationLabel);
			this.Controls.Add(periodNumericUpdown);
			this.Controls.Add(unitConboBox);
			this.Controls.Add(okButton);
			this.Controls.Add(cancelButton);

			enablePurgeCheckBox.Visible = false;
			_grpEnable.Visible = false;

			informationLabel.Location	  = new System.Drawing.Point(10, 10);		
			periodNumericUpdown.Location = new System.Drawing.Point(12, 30);
			unitConboBox.Location		  = new System.Drawing.Point(63, 30);		
			okButton.Location		  = new System.Drawing.Point(170, 65);		
			cancelButton.Location	  = new System.Drawing.Point(260, 65);		
			Size = new System.Drawing.Size(350, 120);
			
			//文字列の割り当て
			this.Text = DSS.GUIResourceLib.Glossary.GetString(1952);
			// The designer created these controls disabled, and the hidden checkbox never raises
			// CheckedChanged here, so they are enabled explicitly.
			informationLabel.Enabled = true;
			periodNumericUpdown.Enabled = true;
			unitConboBox.Enabled = true;
			okButton.Enabled = true;
			cancelButton.Enabled = true;
			okButton.Text = okText;
			cancelButton.Text = cancelText;
			unitConboBox.Items.Add(monthText);
			unitConboBox.Items.Add(weekText);
			unitConboBox.Items.Add(dayText);
			// Selects month by default, so Unit returns 1 unless the caller changes it.
			unitConboBox.SelectedIndex = 0;
		}

		#endregion
		//--------------------------------------

		private void EnablePurge_CheckedChanged(object sender, System.EventArgs e)
		{
			// Ties the label, period and unit controls to the checkbox so they can be edited only
			// while purging is on.
			informationLabel.Enabled = enablePurgeCheckBox.Checked;
			periodNumericUpdown.Enabled = enablePurgeCheckBox.Checked;
			unitConboBox.Enabled = enablePurgeCheckBox.Checked;
		}

		/// <summary>
		/// 期間部アップダウンコントロールのLeaveイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void periodNumericUpdown_Leave(object sender, System.EventArgs e)
		{
			// Rewrites the displayed text from the current Value when focus leaves, so the visible
			// number matches what Period returns.
			if( sender is NumericUpDown )
			{
				((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
			}
		}

        #endregion


        /// Clean up any resources being used.
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose. The base form
            // handles its own controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナ生成コード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this._grpEnable = new System.Windows.Forms.GroupBox();
            this.periodNumericUpdown = new System.Windows.Forms.NumericUpDown();
            this.unitConboBox = new System.Windows.Forms.ComboBox();
            this.informationLabel = new System.Windows.Forms.Label();
            this.enablePurgeCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this._grpEnable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.periodNumericUpdown)).BeginInit();
            this.SuspendLayout();
            // 
            // _grpEnable
            // 
            this._grpEnable.Controls.Add(this.periodNumericUpdown);
            this._grpEnable.Controls.Add(this.unitConboBox);
            this._grpEnable.Controls.Add(this.informationLabel);
            this._grpEnable.Controls.Add(this.enablePurgeCheckBox);
            this._grpEnable.Location = new System.Drawing.Point(12, 12);
            this._grpEnable.Name = "_grpEnable";
            this._grpEnable.Size = new System.Drawing.Size(402, 86);
            this._grpEnable.TabIndex = 2;
            this._grpEnable.TabStop = false;
            this._grpEnable.Text = "groupBox1";
            // 
            // periodNumericUpdown
            // 
            this.periodNumericUpdown.Enabled = false;
            this.periodNumericUpdown.Location = new System.Drawing.Point(36, 48);
            this.periodNumericUpdown.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.periodNumericUpdown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.periodNumericUpdown.Name = "periodNumericUpdown";
            this.periodNumericUpdown.Size = new System.Drawing.Size(45, 21);
            this.periodNumericUpdown.TabIndex = 1;
            this.periodNumericUpdown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.periodNumericUpdown.Leave += new System.EventHandler(this.periodNumericUpdown_Leave);
            // 
            // unitConboBox
            // 
            this.unitConboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.unitConboBox.Enabled = false;
            this.unitConboBox.FormattingEnabled = true;
            this.unitConboBox.Location = new System.Drawing.Point(96, 47);
            this.unitConboBox.Name = "unitConboBox";
            this.unitConboBox.Size = new System.Drawing.Size(139, 23);
            this.unitConboBox.TabIndex = 2;
            // 
            // informationLabel
            // 
            this.informationLabel.AutoSize = true;
            this.informationLabel.Enabled = false;
            this.informationLabel.Location = new System.Drawing.Point(35, 24);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.Size = new System.Drawing.Size(41, 15);
            this.informationLabel.TabIndex = 8;
            this.informationLabel.Text = "label1";
            // 
            // enablePurgeCheckBox
            // 
            this.enablePurgeCheckBox.AutoSize = true;
            this.enablePurgeCheckBox.Location = new System.Drawing.Point(6, 0);
            this.enablePurgeCheckBox.Name = "enablePurgeCheckBox";
            this.enablePurgeCheckBox.Size = new System.Drawing.Size(85, 19);
            this.enablePurgeCheckBox.TabIndex = 0;
            this.enablePurgeCheckBox.Text = "checkBox1";
            this.enablePurgeCheckBox.UseVisualStyleBackColor = true;
            this.enablePurgeCheckBox.CheckedChanged += new System.EventHandler(this.EnablePurge_CheckedChanged);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(258, 113);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(339, 113);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // PurgeSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(426, 148);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this._grpEnable);
            this.Name = "PurgeSettingsDialog";
            this.Text = "PurgeSettingsDialogForm";
            this._grpEnable.ResumeLayout(false);
            this._grpEnable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.periodNumericUpdown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
