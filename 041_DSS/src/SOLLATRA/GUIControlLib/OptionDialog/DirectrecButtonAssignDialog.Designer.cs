namespace SOLLATRA.GUIControlLib.OptionDialog
{
    partial class DirectrecButtonAssignDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose ( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose ();
            }
            base.Dispose ( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent ()
        {
            this.lblFeatureName = new System.Windows.Forms.Label ();
            this.txtFeatureName = new System.Windows.Forms.TextBox ();
            this.rbtShortcut = new System.Windows.Forms.RadioButton ();
            this.rbtApplication = new System.Windows.Forms.RadioButton ();
            this.txtKeyPreview = new System.Windows.Forms.TextBox ();
            this.lblDefinedFunction = new System.Windows.Forms.Label ();
            this.btnAdd = new System.Windows.Forms.Button ();
            this.btnRemove = new System.Windows.Forms.Button ();
            this.btnUp = new System.Windows.Forms.Button ();
            this.btnDown = new System.Windows.Forms.Button ();
            this.btnOK = new System.Windows.Forms.Button ();
            this.btnCancel = new System.Windows.Forms.Button ();
            this.btnSelectApplication = new System.Windows.Forms.Button ();
            this.lvwDefinedFunction = new System.Windows.Forms.ListView ();
            this.clmCommand = new System.Windows.Forms.ColumnHeader ();
            this.SuspendLayout ();
            // 
            // lblFeatureName
            // 
            this.lblFeatureName.AutoSize = true;
            this.lblFeatureName.Location = new System.Drawing.Point ( 20, 15 );
            this.lblFeatureName.Name = "lblFeatureName";
            this.lblFeatureName.Size = new System.Drawing.Size ( 96, 15 );
            this.lblFeatureName.TabIndex = 0;
            this.lblFeatureName.Text = "lblFeatureName";
            // 
            // txtFeatureName
            // 
            this.txtFeatureName.Location = new System.Drawing.Point ( 160, 12 );
            this.txtFeatureName.MaxLength = 64;
            this.txtFeatureName.Name = "txtFeatureName";
            this.txtFeatureName.Size = new System.Drawing.Size ( 287, 21 );
            this.txtFeatureName.TabIndex = 1;
            // 
            // rbtShortcut
            // 
            this.rbtShortcut.AutoSize = true;
            this.rbtShortcut.Checked = true;
            this.rbtShortcut.Location = new System.Drawing.Point ( 20, 55 );
            this.rbtShortcut.Name = "rbtShortcut";
            this.rbtShortcut.Size = new System.Drawing.Size ( 84, 19 );
            this.rbtShortcut.TabIndex = 2;
            this.rbtShortcut.TabStop = true;
            this.rbtShortcut.Text = "rbtShortcut";
            this.rbtShortcut.UseVisualStyleBackColor = true;
            // 
            // rbtApplication
            // 
            this.rbtApplication.AutoSize = true;
            this.rbtApplication.Location = new System.Drawing.Point ( 172, 55 );
            this.rbtApplication.Name = "rbtApplication";
            this.rbtApplication.Size = new System.Drawing.Size ( 99, 19 );
            this.rbtApplication.TabIndex = 3;
            this.rbtApplication.Text = "rbtApplication";
            this.rbtApplication.UseVisualStyleBackColor = true;
            this.rbtApplication.CheckedChanged += new System.EventHandler ( this.rbtApplication_CheckedChanged );
            // 
            // txtKeyPreview
            // 
            this.txtKeyPreview.Location = new System.Drawing.Point ( 20, 85 );
            this.txtKeyPreview.Name = "txtKeyPreview";
            this.txtKeyPreview.Size = new System.Drawing.Size ( 362, 21 );
            this.txtKeyPreview.TabIndex = 4;
            this.txtKeyPreview.KeyDown += new System.Windows.Forms.KeyEventHandler ( this.txtKeyPreview_KeyDown );
            // 
            // lblDefinedFunction
            // 
            this.lblDefinedFunction.AutoSize = true;
            this.lblDefinedFunction.Location = new System.Drawing.Point ( 20, 130 );
            this.lblDefinedFunction.Name = "lblDefinedFunction";
            this.lblDefinedFunction.Size = new System.Drawing.Size ( 110, 15 );
            this.lblDefinedFunction.TabIndex = 6;
            this.lblDefinedFunction.Text = "lblDefinedFunction";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point ( 368, 122 );
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size ( 90, 23 );
            this.btnAdd.TabIndex = 8;
            this.btnAdd.Text = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler ( this.btnAdd_Click );
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point ( 368, 162 );
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size ( 90, 23 );
            this.btnRemove.TabIndex = 9;
            this.btnRemove.Text = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler ( this.btnRemove_Click );
            // 
            // btnUp
            // 
            this.btnUp.Enabled = false;
            this.btnUp.Location = new System.Drawing.Point ( 368, 206 );
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size ( 90, 23 );
            this.btnUp.TabIndex = 10;
            this.btnUp.Text = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler ( this.btnUp_Click );
            // 
            // btnDown
            // 
            this.btnDown.Enabled = false;
            this.btnDown.Location = new System.Drawing.Point ( 368, 235 );
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size ( 90, 23 );
            this.btnDown.TabIndex = 11;
            this.btnDown.Text = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler ( this.btnDown_Click );
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point ( 272, 292 );
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size ( 90, 23 );
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler ( this.btnOK_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point ( 368, 292 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size ( 90, 23 );
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSelectApplication
            // 
            this.btnSelectApplication.Location = new System.Drawing.Point ( 404, 84 );
            this.btnSelectApplication.Name = "btnSelectApplication";
            this.btnSelectApplication.Size = new System.Drawing.Size ( 43, 23 );
            this.btnSelectApplication.TabIndex = 5;
            this.btnSelectApplication.Text = "...";
            this.btnSelectApplication.UseVisualStyleBackColor = true;
            this.btnSelectApplication.Visible = false;
            this.btnSelectApplication.Click += new System.EventHandler ( this.btnSelectApplication_Click );
            // 
            // lvwDefinedFunction
            // 
            this.lvwDefinedFunction.Columns.AddRange ( new System.Windows.Forms.ColumnHeader [] {
            this.clmCommand} );
            this.lvwDefinedFunction.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwDefinedFunction.HideSelection = false;
            this.lvwDefinedFunction.Location = new System.Drawing.Point ( 20, 150 );
            this.lvwDefinedFunction.MultiSelect = false;
            this.lvwDefinedFunction.Name = "lvwDefinedFunction";
            this.lvwDefinedFunction.Size = new System.Drawing.Size ( 326, 124 );
            this.lvwDefinedFunction.TabIndex = 14;
            this.lvwDefinedFunction.UseCompatibleStateImageBehavior = false;
            this.lvwDefinedFunction.View = System.Windows.Forms.View.Details;
            this.lvwDefinedFunction.SelectedIndexChanged += new System.EventHandler ( this.lvwDefinedFunction_SelectedIndexChanged );
            // 
            // clmCommand
            // 
            this.clmCommand.Width = 300;
            // 
            // DirectrecButtonAssignDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF ( 7F, 15F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size ( 469, 327 );
            this.Controls.Add ( this.lvwDefinedFunction );
            this.Controls.Add ( this.btnSelectApplication );
            this.Controls.Add ( this.btnCancel );
            this.Controls.Add ( this.btnOK );
            this.Controls.Add ( this.btnDown );
            this.Controls.Add ( this.btnUp );
            this.Controls.Add ( this.btnRemove );
            this.Controls.Add ( this.btnAdd );
            this.Controls.Add ( this.lblDefinedFunction );
            this.Controls.Add ( this.txtKeyPreview );
            this.Controls.Add ( this.rbtApplication );
            this.Controls.Add ( this.rbtShortcut );
            this.Controls.Add ( this.txtFeatureName );
            this.Controls.Add ( this.lblFeatureName );
            this.Name = "DirectrecButtonAssignDialog";
            this.Text = "DirectrecButtonAssignDialog";
            this.ResumeLayout ( false );
            this.PerformLayout ();

        }

        #endregion

        private System.Windows.Forms.Label lblFeatureName;
        private System.Windows.Forms.TextBox txtFeatureName;
        private System.Windows.Forms.RadioButton rbtShortcut;
        private System.Windows.Forms.RadioButton rbtApplication;
        private System.Windows.Forms.TextBox txtKeyPreview;
        private System.Windows.Forms.Label lblDefinedFunction;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSelectApplication;
        private System.Windows.Forms.ListView lvwDefinedFunction;
        private System.Windows.Forms.ColumnHeader clmCommand;
    }
}
