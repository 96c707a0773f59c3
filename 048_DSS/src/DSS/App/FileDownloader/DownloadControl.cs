/*
 * Binds the download option page's controls to a shared ConfigBase. The constructor and ReConfig
 * copy config values into the check boxes and radio buttons through Initialize, and each change
 * handler writes the new control state straight back into config. The apply button passed in is
 * only switched on to signal a pending change. The isInitializingNow flag stays true while
 * Initialize runs, so the CheckedChanged events raised by those programmatic assignments update
 * config without enabling apply. Handler exceptions are caught and shown as an error message
 * instead of propagating.
 */
namespace DSS.App.FileDownloader
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;
	using System.Reflection;
	using System.Security.Principal;
	using System.Windows.Forms;


	/// <summary>
	/// Option page for the download settings
	/// </summary>
	public partial class DownloadControl : UserControl
	{
		#region Fields

		/// <summary>
		/// Supplied by the caller; this page only ever sets its Enabled to true, never back to
		/// false.
		/// </summary>
		private System.Windows.Forms.Button applyButton;

		/// <summary>
		/// Every handler writes into this object as soon as a control changes, and ReConfig
		/// replaces it with the one passed in.
		/// </summary>
		private ConfigBase config;
		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="config">current configuration that contains all options.</param>
		/// <param name="applyButton">button that is enabled when an option changes</param>
		public DownloadControl(ConfigBase config, Button applyButton)
		{
			this.config = config;
            this.applyButton = applyButton;

            // Creates and wires the controls, so it must run before the captions below are
            // assigned, since those fields are null until then.
            InitializeComponent();

			// Captions are looked up in the Glossary by numeric ID; the rename button joins two
			// IDs into one caption, and the rename group caption has its ampersand trimmed.
			downloadConfirmationGroupBox.Text				= Glossary.GetString(3901);
			downloadConfirmationCheckBox.Text				= Glossary.GetString(3902);
			downloadViaWCSLabel.Text						= Glossary.GetString(3911);
			downloadFDRadioButton.Text						= Glossary.GetString(3912);
			downloadWCSRadioButton.Text						= Glossary.GetString(3913);
			downloadWCSNotes.Text							= Glossary.GetString(3914);
		    renameGroupBox.Text				                = Glossary.GetStringWithTrimAmpersand(3903);
		    renameCheckBox.Text				                = Glossary.GetString(3904);
		    renameButton.Text				                = Glossary.GetString(new int[] { 3905, 1009 });
            originalFileGroupBox.Text		                = Glossary.GetString(3906);
		    originalFileDeletionCheckBox.Text               = Glossary.GetString(3907);
            confirmationCheckBox.Text		                = Glossary.GetString(3908);
            lockedFileDeletionCheckBox.Text                 = Glossary.GetString(3909);
            originalFileDeletionNotesLabel.Text	            = Glossary.GetString(3910);
			
			// Initialize raises CheckedChanged on every control whose state it changes, which runs
			// the handlers; isInitializingNow is still true from its field initializer, so they
			// write config without enabling apply. Only after it returns is the flag cleared, so
			// later user clicks mark the page as changed.
			Initialize();
			this.isInitializingNow = false;
		}
		#endregion // Constructors

		#region Methods
		/// <summary>
		///　Re-读取配置信息
		/// </summary>
		/// <param name="config">公共配置类，存储公共配置选项</param>
		public void ReConfig(ConfigBase config)
		{
			this.config = config;
            // Raised again before reloading so the handlers fired by Initialize treat the new
            // values as a baseline, not as a user edit.
            this.isInitializingNow = true;
            Initialize();
		    this.isInitializingNow = false;
		}

		/// <summary>
		/// Read by the handlers to tell programmatic changes from user ones; true from construction
		/// until the first Initialize has finished.
		/// </summary>
		private bool isInitializingNow = true;
		/// <summary>
		/// 初始化配置项
		/// </summary>
		private void Initialize()
		{
		    this.downloadConfirmationCheckBox.Checked        = config.EnablesFileSelectionInAutoDownload;
            // Only the WCS destination checks the WCS button; FD and any other enum value fall to
            // the default branch and check the FD button, so one of the two ends up checked.
            switch (this.config.DownloadViaWCS)
		    {
                case ConfigBase.DS9500DownloadDestination.Dest_DownloadWCS:
                    downloadWCSRadioButton.Checked = true;
		            break;
                case ConfigBase.DS9500DownloadDestination.Dest_DownloadFD:
                default:
                    downloadFDRadioButton.Checked = true;
		            break;
		    }
		    
		    renameCheckBox.Checked                  = (bool)config.EnablesFileRename;

        	// Set directly from the check box because CheckedChanged does not fire when the value
        	// was already the same, which would leave the button's state stale.
        	renameButton.Enabled                    = renameCheckBox.Checked;
            originalFileDeletionCheckBox.Checked    = (bool)config.EnablesOriginalFileDelete;
		    confirmationCheckBox.Checked            = (bool)config.ConfirmsOriginalFileDelete;
            lockedFileDeletionCheckBox.Checked      = (bool)config.DeletesLockedOriginalFile;
            // Called directly for the same reason: if the deletion check box already held this
            // value no event fires, and its sub-options would keep an old Enabled state.
            this.SetOriginalFileDeletionSubItemEnabled();
		}

		/// <summary>
		/// 初始化文件删除相关控件状态
		/// </summary>
        private void SetOriginalFileDeletionSubItemEnabled()
        {
            // Sub-options are greyed out while deletion is off, but their Checked values and the
            // config fields they set are left unchanged.
            confirmationCheckBox.Enabled         = (bool)originalFileDeletionCheckBox.Checked;
            lockedFileDeletionCheckBox.Enabled   = (bool)originalFileDeletionCheckBox.Checked;
        }

#region Event Handlers

        private void downloadConfirmationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // During initialization this writes back the value just read from config, so only
                // the apply button is affected by the flag.
                config.EnablesFileSelectionInAutoDownload = this.downloadConfirmationCheckBox.Checked;
                if (this.isInitializingNow == false)
                {
                    this.applyButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// 文件名转换CheckBox状态改变时重新设置相关控件状态
        /// </summary>
        private void renameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                config.EnablesFileRename = this.renameCheckBox.Checked;
                renameButton.Enabled = this.renameCheckBox.Checked;
                if (this.isInitializingNow == false)
                {
                    this.applyButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// "设置"按钮按下事件
        /// </summary>
        private void renameButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog gets the current list and separator; config is replaced only when the
                // user confirms with OK, so cancelling leaves both untouched.
                List<ConfigBase.RenameFormatInfo> list = config.FileRenameRoutingRuleList;
                ConfigBase.RenameSeparator separator = config.FileRenameSeparator;

                // The using block disposes the dialog whether it was confirmed, cancelled or
                // threw.
                using (FileNameFormatDialog dlg = new FileNameFormatDialog(list, separator))
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        config.FileRenameRoutingRuleList = dlg.FormatList;
                        config.FileRenameSeparator = dlg.SelectedSeparator;
                        // This runs only from a click, so apply is enabled without consulting
                        // isInitializingNow.
                        this.applyButton.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// 原文件删除CheckBox状态改变事件
        /// </summary>
        private void originalFileDeletionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                config.EnablesOriginalFileDelete = originalFileDeletionCheckBox.Checked;
                this.SetOriginalFileDeletionSubItemEnabled();
                if (this.isInitializingNow == false)
                {
                    this.applyButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// 原文件删除确认CheckBox状态改变事件
        /// </summary>
        private void confirmationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                config.ConfirmsOriginalFileDelete = confirmationCheckBox.Checked;
                if (this.isInitializingNow == false)
                {
                    this.applyButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// 原文件删除Locked标志位文件CheckBox状态改变事件
        /// </summary>
        private void lockedFileDeletionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                config.DeletesLockedOriginalFile = lockedFileDeletionCheckBox.Checked;
                if (this.isInitializingNow == false)
                {
                    this.applyButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        private void downloadViaWCSRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Both radio buttons share this handler. It starts from FD and switches to WCS
                // only when the WCS button is checked, so whichever button raises the event,
                // config ends up matching the button that is checked last.
                ConfigBase.DS9500DownloadDestination dest = ConfigBase.DS9500DownloadDestination.Dest_DownloadFD;
                if (downloadWCSRadioButton.Checked)
                {
                    dest = ConfigBase.DS9500DownloadDestination.Dest_DownloadWCS;
                }
                config.DownloadViaWCS = dest;
                if (this.isInitializingNow == false)
                {
                    this.applyButton.Enabled = true;
                }
            } 
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }
#endregion // Event Handlers

        #endregion // Methods
    }
}
