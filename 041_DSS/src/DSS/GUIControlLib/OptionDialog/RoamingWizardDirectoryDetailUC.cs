/*
 * Provides the wizard's folder page: a text box for the roaming folder path, a Browse button that
 * fills it from a folder dialog, and two error providers. One provider shows a fixed hint beside
 * the path label; the other shows folder or permission errors on the text box. The owning
 * RoamingWizard reads RomingDirectory and calls setFolderError, setPermissionError and
 * hasWriteAccess when it checks the folder for Next and Finish. Each text change calls the
 * wizard's DisableFinishBtn delegate, so Finish is enabled only while the path is non-empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

using DSS.GUIResourceLib;
using OptionManagement;
using Log = DSS.GUIControlLib.VRLog;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// Description for RoamingWizardDirectoryDetailUC
    /// </summary>
    public class RoamingWizardDirectoryDetailUC : WizardDetailUC
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txbDirectoryPath;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ErrorProvider infoProvider;

		/// <summary>
		/// Reads straight from the text box, so it returns whatever the user has typed, with no
		/// checks applied.
		/// </summary>
		public string RomingDirectory
        {
            get
            {
                return this.txbDirectoryPath.Text;
            }
            set
            {
                this.txbDirectoryPath.Text = value;
            }
        }

        #region Constructor

        /// <summary>
        /// Owning wizard; this page uses it only to reach its DisableFinishBtn delegate.
        /// </summary>
        private RoamingWizard roam;

        /// <summary>
        /// The text is assigned after InitializeComponent has wired OnTextChanged, so a non-empty
        /// initial path runs that handler at once; any exception from its Invoke call is logged,
        /// not thrown.
        /// </summary>
        public RoamingWizardDirectoryDetailUC(string roamingDirectory, RoamingWizard roaming)
        {
            this.roam = roaming;

            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            this.SetControls();
            this.txbDirectoryPath.Text = roamingDirectory;
        }


        private void SetControls()
        {
            this.lblPath.Text = Glossary.GetString(3800);
            this.btnBrowse.Text = Glossary.GetString(3801);
            this.lblNote.Text = Glossary.GetString(3802);

            // The info provider is set once and never cleared here, so its hint icon stays beside
            // the path label.
            this.infoProvider.SetError(this.lblPath, Glossary.GetString(3803));
        }
        
        public void setFolderError()
        {
            this.errorProvider.SetError(this.txbDirectoryPath, Glossary.GetString(3804));
        }

        public void setPermissionError()
        {
            this.errorProvider.SetError(this.txbDirectoryPath, Glossary.GetString(3805));
        }

        private void clearError()
        {
            this.errorProvider.SetError(this.txbDirectoryPath, "");
        }

        /// <summary>
        /// Returns false only when reading the folder's access control throws
        /// UnauthorizedAccessException; any other exception, such as one for a missing folder,
        /// reaches the caller.
        /// </summary>
        public bool hasWriteAccess(string folderPath)
        {
            try
            {
                Directory.GetAccessControl(folderPath);
            }
            catch (UnauthorizedAccessException ex)
            {
                Log.Output(VRLog.LogType.Info, "RoamingWizardDirectoryDetailUC", "hasWriteAccess", ex.Message);
                return false;
            }

            return true;
        }
        #endregion
        #region Control Event handlers

        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            using (FolderBrowserDialog dlgFldBrowser = new FolderBrowserDialog())
            {
                // The dialog opens at the current path when the box holds non-blank text;
                // otherwise it uses its default start location.
                if (!string.IsNullOrWhiteSpace(this.txbDirectoryPath.Text))
                {
                    dlgFldBrowser.SelectedPath = this.txbDirectoryPath.Text;
                }

                if (dlgFldBrowser.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        txbDirectoryPath.Text = dlgFldBrowser.SelectedPath;
                    }
                    catch (Exception ex)
                    {
                        MethodBase Mtd = MethodBase.GetCurrentMethod();
                        Log.Output(DSS.Common.VRLog.LogType.Error, Mtd.DeclaringType.Name, Mtd.Name, "dlgFldBrowser.SelectedPath", ex);
                        CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ResultCode.E_COPYFILE);
                    }
                }
            }
        }

        /// <summary>
        /// Any non-empty text, even spaces alone, enables Finish, and empty text disables it.
        /// Invoke runs the delegate on the wizard's thread, and a failure is only logged.
        /// </summary>
        private void OnTextChanged(object sender, System.EventArgs e)
        {
            if (this.txbDirectoryPath.Text.Length>0)
            {
                try
                {
                    roam.Invoke((Delegate)this.roam.DisableFinishBtn, new object[] { true });
                }
                catch (Exception ex)
                {
                    Log.Output(VRLog.LogType.Info, "RoamingWizardDirectoryDetailUC", "OnTextChanged", ex.Message);
                }
            }
            else
            {
                try
                {
                    roam.Invoke((Delegate)this.roam.DisableFinishBtn, new object[] { false });
                }
                catch (Exception ex)
                {
                    Log.Output(VRLog.LogType.Info, "RoamingWizardDirectoryDetailUC", "OnTextChanged", ex.Message);
                }
            }
        }

        #endregion

        #region Component Designer generated code
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing )
            {
				if(components != null)
                {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txbDirectoryPath = new System.Windows.Forms.TextBox();
            this.lblPath = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.infoProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(467, 123);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(107, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txbDirectoryPath
            // 
            this.txbDirectoryPath.Location = new System.Drawing.Point(41, 125);
            this.txbDirectoryPath.Name = "txbDirectoryPath";
            this.txbDirectoryPath.Size = new System.Drawing.Size(406, 21);
            this.txbDirectoryPath.TabIndex = 0;
            this.txbDirectoryPath.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(41, 107);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(45, 15);
            this.lblPath.TabIndex = 2;
            this.lblPath.Text = "lblPath";
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(41, 24);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(522, 63);
            this.lblNote.TabIndex = 3;
            this.lblNote.Text = "lblNote";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // infoProvider
            // 
            this.infoProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.infoProvider.ContainerControl = this;
            // 
            // RoamingWizardDirectoryDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.txbDirectoryPath);
            this.Controls.Add(this.btnBrowse);
            this.errorProvider.SetIconAlignment(this, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.Name = "RoamingWizardDirectoryDetailUC";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
        #endregion
    }
}
