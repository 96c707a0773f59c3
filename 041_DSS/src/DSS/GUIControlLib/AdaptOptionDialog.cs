/*
 * Shows a Windows Forms dialog where the user picks one of three adaptation modes with radio
 * buttons. The constructor builds the controls and then fills in their texts from the glossary.
 * All three radio buttons share one CheckedChanged handler, which stores the chosen mode in a
 * field. The caller reads that field through SelectedAdaptProcess, and OK or Cancel close the
 * dialog through their DialogResult values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OptionManagement ;

namespace DSS.GUIControlLib
{
	public class AdaptOptionDialog : DSS.GUIControlLib.OptionDialog.DialogForm
	{
		#region Define_Variables
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.RadioButton rdBtnAll;
		private System.Windows.Forms.Label lblAllDetail;
		private System.Windows.Forms.RadioButton rdBtnVocAdapt;
		private System.Windows.Forms.Label lblVocAdaptDetail;
		private System.Windows.Forms.RadioButton rdBtnAcoAdapt;
		private System.Windows.Forms.Label lblAcoAdaptDetail;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblAcoTimeNote;
		/// <summary>
		/// Starts as AllAdaptation, which the property returns when no CheckedChanged event has
		/// changed it.
		/// </summary>
		private AdaptationMode adaptMode = AdaptationMode.AllAdaptation;
		#endregion

		#region Constructor
		public AdaptOptionDialog()
		{
			// Must run before SetControls, because the controls that SetControls writes to are
			// only created here.
			InitializeComponent();
			SetControls();
		}
		#endregion

		#region Set_Controls
		private void SetControls()
		{
			// Replaces the designer's placeholder texts with glossary strings looked up by numeric
			// key.
			lblNote.Text = DSS.GUIResourceLib.Glossary.GetString(3986);
			rdBtnAll.Text = DSS.GUIResourceLib.Glossary.GetString(3957);
			lblAllDetail.Text = DSS.GUIResourceLib.Glossary.GetString(3987);
			rdBtnVocAdapt.Text = DSS.GUIResourceLib.Glossary.GetString(3984);
			lblVocAdaptDetail.Text = DSS.GUIResourceLib.Glossary.GetString(3988);
			rdBtnAcoAdapt.Text = DSS.GUIResourceLib.Glossary.GetString(3985);
			lblAcoAdaptDetail.Text = DSS.GUIResourceLib.Glossary.GetString(3989);
			lblAcoTimeNote.Text = DSS.GUIResourceLib.Glossary.GetString(3990);

			btnOK.Text = DSS.GUIResourceLib.Glossary.GetString(1110);
			btnCancel.Text = DSS.GUIResourceLib.Glossary.GetString(1014);
			this.Text = DSS.GUIResourceLib.Glossary.GetString(3981);
		}
		#endregion

		#region Eveent_Handler
		/// <summary>
		/// Checks the buttons in a fixed order, so the first checked one sets the mode; if none is
		/// checked, the previous mode is kept.
		/// </summary>
		private void OnCheckChanged(object sender, System.EventArgs e)
		{
			if( rdBtnAll.Checked)
			{
				adaptMode = AdaptationMode.AllAdaptation;
			}
			else if( rdBtnVocAdapt.Checked)
			{
				adaptMode = AdaptationMode.VocabularyAdaptation;
			}
			else if( rdBtnAcoAdapt.Checked)
			{
				adaptMode = AdaptationMode.AcousticAdaptation;
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns the last chosen mode even when the user pressed Cancel, so callers must also
		/// check the dialog result.
		/// </summary>
		public AdaptationMode SelectedAdaptProcess
		{
			get
			{
				return this.adaptMode;
			}
		}
		#endregion
		#region Windows_Odd

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblNote = new System.Windows.Forms.Label();
			this.rdBtnAll = new System.Windows.Forms.RadioButton();
			this.lblAllDetail = new System.Windows.Forms.Label();
			this.rdBtnVocAdapt = new System.Windows.Forms.RadioButton();
			this.lblVocAdaptDetail = new System.Windows.Forms.Label();
			this.rdBtnAcoAdapt = new System.Windows.Forms.RadioButton();
			this.lblAcoAdaptDetail = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblAcoTimeNote = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblNote
			// 
			this.lblNote.AutoSize = true;
			this.lblNote.Location = new System.Drawing.Point(13, 13);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(46, 15);
			this.lblNote.TabIndex = 0;
			this.lblNote.Text = "lblNote";
			// 
			// rdBtnAll
			// 
			this.rdBtnAll.AutoSize = true;
			this.rdBtnAll.Location = new System.Drawing.Point(26, 45);
			this.rdBtnAll.Name = "rdBtnAll";
			this.rdBtnAll.Size = new System.Drawing.Size(67, 19);
			this.rdBtnAll.TabIndex = 1;
			this.rdBtnAll.TabStop = true;
			this.rdBtnAll.Text = "rdBtnAll";
			this.rdBtnAll.UseVisualStyleBackColor = true;
			this.rdBtnAll.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// lblAllDetail
			// 
			this.lblAllDetail.AutoSize = true;
			this.lblAllDetail.Location = new System.Drawing.Point(54, 67);
			this.lblAllDetail.Name = "lblAllDetail";
			this.lblAllDetail.Size = new System.Drawing.Size(65, 15);
			this.lblAllDetail.TabIndex = 2;
			this.lblAllDetail.Text = "lblAllDetail";
			// 
			// rdBtnVocAdapt
			// 
			this.rdBtnVocAdapt.AutoSize = true;
			this.rdBtnVocAdapt.Location = new System.Drawing.Point(26, 112);
			this.rdBtnVocAdapt.Name = "rdBtnVocAdapt";
			this.rdBtnVocAdapt.Size = new System.Drawing.Size(105, 19);
			this.rdBtnVocAdapt.TabIndex = 3;
			this.rdBtnVocAdapt.TabStop = true;
			this.rdBtnVocAdapt.Text = "rdBtnVocAdapt";
			this.rdBtnVocAdapt.UseVisualStyleBackColor = true;
			this.rdBtnVocAdapt.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// lblVocAdaptDetail
			// 
			this.lblVocAdaptDetail.Location = new System.Drawing.Point(54, 134);
			this.lblVocAdaptDetail.Name = "lblVocAdaptDetail";
			this.lblVocAdaptDetail.Size = new System.Drawing.Size(461, 43);
			this.lblVocAdaptDetail.TabIndex = 4;
			this.lblVocAdaptDetail.Text = "lblVocAdaptDetail";
			// 
			// rdBtnAcoAdapt
			// 
			this.rdBtnAcoAdapt.AutoSize = true;
			this.rdBtnAcoAdapt.Location = new System.Drawing.Point(26, 180);
			this.rdBtnAcoAdapt.Name = "rdBtnAcoAdapt";
			this.rdBtnAcoAdapt.Size = new System.Drawing.Size(105, 19);
			this.rdBtnAcoAdapt.TabIndex = 5;
			this.rdBtnAcoAdapt.TabStop = true;
			this.rdBtnAcoAdapt.Text = "rdBtnAcoAdapt";
			this.rdBtnAcoAdapt.UseVisualStyleBackColor = true;
			this.rdBtnAcoAdapt.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// lblAcoAdaptDetail
			// 
			this.lblAcoAdaptDetail.AutoSize = true;
			this.lblAcoAdaptDetail.Location = new System.Drawing.Point(54, 202);
			this.lblAcoAdaptDetail.Name = "lblAcoAdaptDetail";
			this.lblAcoAdaptDetail.Size = new System.Drawing.Size(103, 15);
			this.lblAcoAdaptDetail.TabIndex = 6;
			this.lblAcoAdaptDetail.Text = "lblAcoAdaptDetail";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(321, 274);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(93, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(420, 274);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(95, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblAcoTimeNote
			// 
			this.lblAcoTimeNote.AutoSize = true;
			this.lblAcoTimeNote.Location = new System.Drawing.Point(54, 217);
			this.lblAcoTimeNote.Name = "lblAcoTimeNote";
			this.lblAcoTimeNote.Size = new System.Drawing.Size(94, 15);
			this.lblAcoTimeNote.TabIndex = 9;
			this.lblAcoTimeNote.Text = "lblAcoTimeNote";
			// 
			// AdaptOptionDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(527, 309);
			this.Controls.Add(this.lblAcoTimeNote);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblAcoAdaptDetail);
			this.Controls.Add(this.rdBtnAcoAdapt);
			this.Controls.Add(this.lblVocAdaptDetail);
			this.Controls.Add(this.rdBtnVocAdapt);
			this.Controls.Add(this.lblAllDetail);
			this.Controls.Add(this.rdBtnAll);
			this.Controls.Add(this.lblNote);
			this.Name = "AdaptOptionDialog";
			this.Text = "Adaptation";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
