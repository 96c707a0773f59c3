/*
 * Edits one folder's cleaning policy: whether cleaning runs, a period of 1 to 99 in a month, week
 * or day unit, and whether removed items are recycled or deleted. The caller writes the current
 * values through the properties, shows the dialog and reads the same properties back after OK. The
 * default constructor keeps the grouped layout, where the checkbox's CheckedChanged handler
 * enables or disables the other inputs. The bool constructor moves the label, period, unit and
 * buttons onto the form, hides everything else and leaves the inputs enabled. The type and
 * FolderName setters write to the same label, so whichever is set last wins.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DSS.GUIResourceLib;

using OptionManagement;
using FolderType = DSS.FileOperationLib.FolderType;

namespace DSS.GUIControlLib.OptionDialog
{
	public class CleaningSettingsDialog : DialogForm
	{
		public enum CleaningType
		{
			Finished = 0, 
            SentItems,
        }

		private string _strTxtInformation		= "";
		/// <summary>
		/// Field initializers run before either constructor body, so each instance fetches these
		/// Glossary texts before InitializeComponent creates the controls that receive them.
		/// </summary>
		private string _strTxtTitle				= Glossary.GetString((int)GlossaryIndex.Cleaning_Settings);
		private string _strTxtEnableCleaning	= Glossary.GetString((int)GlossaryIndex.Enable_Cleaning);
		private string _strTxtMonth				= Glossary.GetString((int)GlossaryIndex.Month);
		private string _strTxtWeek				= Glossary.GetString((int)GlossaryIndex.Week);
		private string _strTxtDay				= Glossary.GetString((int)GlossaryIndex.Day);
		private string _strTxtRecycle			= Glossary.GetString((int)GlossaryIndex.FinishedMessage_Recycle);
		private string _strTxtDelete			= Glossary.GetString((int)GlossaryIndex.FinishedMessage_Delete);
		private string _strTxtOK				= Glossary.GetString((int)GlossaryIndex.OK);
		private string _strTxtCancel			= Glossary.GetString((int)GlossaryIndex.Cancel);

		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button _btnOK;
		private System.Windows.Forms.Button _btnCancel;
		private System.Windows.Forms.CheckBox _chkEnableCleaning;
		private System.Windows.Forms.ComboBox _cboUnit;
		private System.Windows.Forms.Label _lblInformation;
		private System.Windows.Forms.RadioButton _rbtDelete;
		private System.Windows.Forms.RadioButton _rbtRecycle;
		private System.Windows.Forms.NumericUpDown _updwnPeriod;
		private System.Windows.Forms.GroupBox _grpEnable;

		#region Property


		/// <summary>
		/// Write-only; chooses the label prompt from the folder type. Only Log has its own glossary
		/// entry, and every other listed case and the default write the same text.
		/// </summary>
		public DSS.FileOperationLib.FolderType type
		{
			set
			{
				switch (value)
				{
					case (FolderType.MailIndexDBCleaing):
						this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeDeletion71124a);
						break;

					case (FolderType.Received):
						this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeDeletion71124a);
						break;

					case (FolderType.Rejected):
						this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeDeletion71124a);
						break;

					case (FolderType.SortedData):
						this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeDeletion71124a);
						break;

					case (FolderType.Archive):
						this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeDeletion71124a);
						break;

					case (FolderType.IncidentSeizure):
						this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeDeletion71124a);
						break;

					case (FolderType.IncidentReceiptMail):
						this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeDeletion71124a);
						break;

					case (FolderType.IncidentUpload):
						this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeDeletion71124a);
						break;

					case (FolderType.AdjustMessage):
						this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeDeletion71124a);
						break;

					case (FolderType.CommandHistory):
						this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeDeletion71124a);
						break;
                    
                    case (FolderType.RestoreOriginal):
                        this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeDeletion71124a);
                        break;

					case (FolderType.CaptureAgentInstall):
						this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeDeletion71124a);
						break;

					case (FolderType.Log):
						this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeLogDeletion);
						break;

                    case (FolderType.ReceivingMailBackup):
                        this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeDeletion71124a);
                        break;

					default:
						this._lblInformation.Text = Glossary.GetString((int)GlossaryIndex.COUNTdaysBeforeDeletion71124a);
						break;
				}
			}
		}
		

		/// <summary>
		/// Changing the value raises CheckedChanged, which enables or disables the other inputs;
		/// assigning the value it already has raises nothing and leaves them as they are.
		/// </summary>
		public bool EnableCleaning
		{
			get { return _chkEnableCleaning.Checked;}
			set { _chkEnableCleaning.Checked = value;}
		}

		public string FolderName
		{
			set { this._lblInformation.Text = value + this._strTxtInformation;}
		}

		/// <summary>
		/// The designer limits Value to 1..99, so the setter throws ArgumentOutOfRangeException
		/// outside that range, for example for 0 or 100.
		/// </summary>
		public int Period
		{
			get { return (int)_updwnPeriod.Value;}
			set { _updwnPeriod.Value = value;}
		}

		/// <summary>
		/// The enum value is the combo index plus one: the first item (month text) is index 0 and
		/// reads back as 1, and the third reads back as 3. With no selection the index is -1, so
		/// the getter returns 0. Setting 0 clears the selection, and values above 3 throw because
		/// the combo holds three items.
		/// </summary>
		public OptionManagement.FolderPeriodUnit Unit
		{
			get { return (OptionManagement.FolderPeriodUnit)(_cboUnit.SelectedIndex + 1);}
			set { _cboUnit.SelectedIndex = (int)value - 1;}
		}

		/// <summary>
		/// Neither radio button is checked until something checks one, and in that state the getter
		/// reports Delete; the setter treats every value other than Recycle as Delete.
		/// </summary>
		public OptionManagement.FolderCleaningOption Option
		{
			get { if(this._rbtRecycle.Checked)
					return OptionManagement.FolderCleaningOption.Recycle;
				else
					return OptionManagement.FolderCleaningOption.Delete;
			}
			set { if(value == OptionManagement.FolderCleaningOption.Recycle)
					_rbtRecycle.Checked = true;
				else
					_rbtDelete.Checked = true;
			}
		}

		#endregion
	
		#region Constructors
		public CleaningSettingsDialog()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// Must follow InitializeComponent, which creates the controls this method labels and
			// fills.
			InitializeCleaningSettingsDialogComponent();
		}

		public CleaningSettingsDialog(bool targetCheck)
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			InitializeTargetSetting();
		}
		#endregion
	

		#region Methods

		/// <summary>
		/// Adds the units in month, week, day order, which is the order the Unit property's offset
		/// of one assumes.
		/// </summary>
		private void InitializeCleaningSettingsDialogComponent()
		{
			this.Text					= _strTxtTitle;

			this._chkEnableCleaning.Text= _strTxtEnableCleaning;
			this._rbtRecycle.Text		= _strTxtRecycle;
			this._rbtDelete.Text		= _strTxtDelete;
			
			this._btnOK.Text			= _strTxtOK;
			this._btnCancel.Text		= _strTxtCancel;

			this._lblInformation.Text	= "";

			this._cboUnit.Items.Add(_strTxtMonth);
			this._cboUnit.Items.Add(_strTxtWeek);
			this._cboUnit.Items.Add(_strTxtDay);
		}

		private void InitializeTargetSetting()
		{
			// The designer creates these inputs disabled, and the checkbox that would enable them
			// is hidden below, so they are enabled directly here.
			this._grpEnable.Enabled				= true;
			this._lblInformation.Enabled		= true;
			this._updwnPeriod.Enabled			= true;
			this._cboUnit.Enabled				= true;
		
			// These controls are moved out of the group before it is hidden, since the group's
			// children would be hidden along with it.
			this._grpEnable.Controls.Remove(this._lblInformation);
			this._grpEnable.Controls.Remove(this._updwnPeriod);
			this._grpEnable.Controls.Remove(this._cboUnit);
			this._grpEnable.Controls.Remove(this._btnOK);
			this._grpEnable.Controls.Remove(this._btnCancel);

			this._chkEnableCleaning.Visible		= false;
			this._rbtRecycle.Visible			= false;
			this._rbtDelete.Visible				= false;
			this._grpEnable.Visible				= false;

			this.Controls.Add(this._lblInformation);
			this.Controls.Add(this._updwnPeriod);
			this.Controls.Add(this._cboUnit);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);

			this._lblInformation.Location		= new System.Drawing.Point(10, 10);
			this._updwnPeriod.Location			= new System.Drawing.Point(12, 30);
			this._cboUnit.Location				= new System.Drawing.Point(63, 30);
			this._btnOK.Location				= new System.Drawing.Point(140, 60);
			this._btnCancel.Location			= new System.Drawing.Point(230, 60);

			this.Size							= new System.Drawing.Size(320, 120);

			this.Text							= Glossary.GetString((int)GlossaryIndex.Setting_Capture_Target);
			this._btnOK.Text					= _strTxtOK;
			this._btnCancel.Text				= _strTxtCancel;

			this._lblInformation.Text			= "";

			// This path skips InitializeCleaningSettingsDialogComponent, so the combo gets its
			// three items here; without them the Unit setter would throw for any value above 0.
			this._cboUnit.Items.Add(_strTxtMonth);
			this._cboUnit.Items.Add(_strTxtWeek);
			this._cboUnit.Items.Add(_strTxtDay);

		}
		#endregion


		#region Events

		/// <summary>
		/// Keeps the label, period, unit and both radio buttons enabled exactly when the checkbox
		/// is ticked.
		/// </summary>
		private void _chkEnableCleaning_CheckedChanged(object sender, System.EventArgs e)
		{
			this._lblInformation.Enabled	= _chkEnableCleaning.Checked;
			this._updwnPeriod.Enabled		= _chkEnableCleaning.Checked;
			this._cboUnit.Enabled			= _chkEnableCleaning.Checked;
			this._rbtRecycle.Enabled		= _chkEnableCleaning.Checked;
			this._rbtDelete.Enabled			= _chkEnableCleaning.Checked;
		}


		/// <summary>
		/// Acts only when the sender is a NumericUpDown, rewriting its shown text from its current
		/// Value when focus leaves.
		/// </summary>
		private void _updwnPeriod_Leave(object sender, System.EventArgs e)
		{
			if(sender is NumericUpDown)
				((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
		}

		#endregion

		/// <summary> 
		/// 사용되는 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 디자이너에서 생성한 코드 
		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            this._updwnPeriod = new System.Windows.Forms.NumericUpDown();
            this._rbtDelete = new System.Windows.Forms.RadioButton();
            this._rbtRecycle = new System.Windows.Forms.RadioButton();
            this._cboUnit = new System.Windows.Forms.ComboBox();
            this._chkEnableCleaning = new System.Windows.Forms.CheckBox();
            this._lblInformation = new System.Windows.Forms.Label();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._grpEnable = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this._updwnPeriod)).BeginInit();
            this._grpEnable.SuspendLayout();
            this.SuspendLayout();
            // 
            // _updwnPeriod
            // 
            this._updwnPeriod.Enabled = false;
            this._updwnPeriod.Location = new System.Drawing.Point(22, 43);
            this._updwnPeriod.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this._updwnPeriod.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._updwnPeriod.Name = "_updwnPeriod";
            this._updwnPeriod.Size = new System.Drawing.Size(45, 21);
            this._updwnPeriod.TabIndex = 2;
            this._updwnPeriod.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._updwnPeriod.Leave += new System.EventHandler(this._updwnPeriod_Leave);
            // 
            // _rbtDelete
            // 
            this._rbtDelete.AutoSize = true;
            this._rbtDelete.Enabled = false;
            this._rbtDelete.Location = new System.Drawing.Point(22, 103);
            this._rbtDelete.Name = "_rbtDelete";
            this._rbtDelete.Size = new System.Drawing.Size(88, 16);
            this._rbtDelete.TabIndex = 5;
            this._rbtDelete.TabStop = true;
            this._rbtDelete.Text = "radioButton2";
            this._rbtDelete.UseVisualStyleBackColor = true;
            // 
            // _rbtRecycle
            // 
            this._rbtRecycle.AutoSize = true;
            this._rbtRecycle.Enabled = false;
            this._rbtRecycle.Location = new System.Drawing.Point(22, 81);
            this._rbtRecycle.Name = "_rbtRecycle";
            this._rbtRecycle.Size = new System.Drawing.Size(88, 16);
            this._rbtRecycle.TabIndex = 4;
            this._rbtRecycle.TabStop = true;
            this._rbtRecycle.Text = "radioButton1";
            this._rbtRecycle.UseVisualStyleBackColor = true;
            // 
            // _cboUnit
            // 
            this._cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboUnit.Enabled = false;
            this._cboUnit.FormattingEnabled = true;
            this._cboUnit.Location = new System.Drawing.Point(73, 42);
            this._cboUnit.Name = "_cboUnit";
            this._cboUnit.Size = new System.Drawing.Size(113, 23);
            this._cboUnit.TabIndex = 3;
            // 
            // _chkEnableCleaning
            // 
            this._chkEnableCleaning.AutoSize = true;
            this._chkEnableCleaning.Location = new System.Drawing.Point(6, 0);
            this._chkEnableCleaning.Name = "_chkEnableCleaning";
            this._chkEnableCleaning.Size = new System.Drawing.Size(80, 16);
            this._chkEnableCleaning.TabIndex = 0;
            this._chkEnableCleaning.Text = "checkBox1";
            this._chkEnableCleaning.UseVisualStyleBackColor = true;
            this._chkEnableCleaning.CheckedChanged += new System.EventHandler(this._chkEnableCleaning_CheckedChanged);
            // 
            // _lblInformation
            // 
            this._lblInformation.AutoSize = true;
            this._lblInformation.Enabled = false;
            this._lblInformation.Location = new System.Drawing.Point(19, 25);
            this._lblInformation.Name = "_lblInformation";
            this._lblInformation.Size = new System.Drawing.Size(41, 15);
            this._lblInformation.TabIndex = 1;
            this._lblInformation.Text = "label1";
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(187, 158);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(75, 23);
            this._btnOK.TabIndex = 1;
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(268, 158);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _grpEnable
            // 
            this._grpEnable.Controls.Add(this._updwnPeriod);
            this._grpEnable.Controls.Add(this._rbtDelete);
            this._grpEnable.Controls.Add(this._rbtRecycle);
            this._grpEnable.Controls.Add(this._cboUnit);
            this._grpEnable.Controls.Add(this._chkEnableCleaning);
            this._grpEnable.Controls.Add(this._lblInformation);
            this._grpEnable.Location = new System.Drawing.Point(12, 12);
            this._grpEnable.Name = "_grpEnable";
            this._grpEnable.Size = new System.Drawing.Size(365, 136);
            this._grpEnable.TabIndex = 0;
            this._grpEnable.TabStop = false;
            // 
            // CleaningSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(389, 193);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._grpEnable);
            this.Name = "CleaningSettingsDialog";
            ((System.ComponentModel.ISupportInitialize)(this._updwnPeriod)).EndInit();
            this._grpEnable.ResumeLayout(false);
            this._grpEnable.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
