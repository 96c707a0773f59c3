/*
 * An options page that shows a tree with one root and four child nodes (Email, FTP, Send/Receive,
 * Proxy) and shows a detail control for the selected node. The detail controls are created lazily.
 * The constructor seeds the sub-category table with null values, and the first selection of a key
 * in ChangeSubCategory builds that detail, wires its events, gives it the shared option manager
 * and profile, and adds it to the panel. SetEachProfileSettings rebuilds the tree and selects the
 * Email node, which raises AfterSelect and loads the Email detail. GetHelpContextID maps the
 * profile type and the selected sub-category to a help topic.
 */
using System;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
	public class EmailFtpSettingUC : DSS.GUIControlLib.OptionDialog.SettingUC
	{
		#region ENUM	
		/// <summary>
		/// Member names, via ToString(), are the shared string keys for the sub-category table, the
		/// tree image keys, the node Tag lookups and the help-topic matching, so renaming a member
		/// changes all of them together.
		/// </summary>
		public enum SubCategoryType
		{
			Email,
			FTP,
			SendReceive,
			Proxy
		}		
		#endregion

		#region VARIABLE

		/// <summary>
		/// Each of these fields stays null until ChangeSubCategory first creates the matching
		/// detail control.
		/// </summary>
		private EmailFTPEmailDetailUC _ucEmail;
		private EmailFTPFTPDetailUC _ucFTP;
		private EmailFTPSendReceiveDetailUC _ucSendReceive;
		private EmailFTPProxyDetailUC _ucProxy;
		
		private System.ComponentModel.Container components = null;		
		#endregion

		#region Constructor / Destructor
		public EmailFtpSettingUC()
		{
			InitializeComponent();
			InitializeEmailFtpSettingUC();
		}

		/// <summary>
		/// Seeding the table here stores the still-null detail fields, so every key starts with a
		/// null value and ChangeSubCategory treats it as not yet created.
		/// </summary>
		private void InitializeEmailFtpSettingUC()
		{			
			CreateSubCategoryHash();
			InitTreeView();
		}

		/// <summary>
		/// The tree takes over the hidden group box's bounds. Plus/minus signs and root lines are
		/// turned off because SetTreeView expands every node.
		/// </summary>
		private void InitTreeView()
		{
			grpTreeView.Visible = false;
			this.trvSubCategory.Size = grpTreeView.Size;
			this.trvSubCategory.Location = grpTreeView.Location;
			this.trvSubCategory.ShowPlusMinus = false;
			this.trvSubCategory.ShowRootLines = false;

			_strDefaultSubCategory = "E-mail";
		}
		#endregion
		
		

		#region METHOD - set tree info
		/// <summary>
		/// The root is tagged Email, so selecting the root also shows the Email detail. The root's
		/// image key is the localized glossary text, which matches the key CreateTreeViewImageList
		/// registers for it. The child nodes use enum names as image keys.
		/// </summary>
		private void SetTreeView() 
		{
			this.trvSubCategory.BeginUpdate();
			
			//email &FTP(s)
			TreeNode tnCountryTech = this.trvSubCategory.Nodes.Add(Glossary.GetString(2395));
			tnCountryTech.Tag = EmailFtpSettingUC.SubCategoryType.Email;
			tnCountryTech.ImageKey = Glossary.GetString(2395);
			tnCountryTech.SelectedImageKey = Glossary.GetString(2395);

			tnCountryTech.Nodes.Add(Glossary.GetString(1035));  //E-mail
			tnCountryTech.LastNode.Tag = EmailFtpSettingUC.SubCategoryType.Email;
			tnCountryTech.LastNode.ImageKey = EmailFtpSettingUC.SubCategoryType.Email.ToString();
			tnCountryTech.LastNode.SelectedImageKey = EmailFtpSettingUC.SubCategoryType.Email.ToString();
											
			tnCountryTech.Nodes.Add(Glossary.GetString(1012));  //FTP
			tnCountryTech.LastNode.Tag = EmailFtpSettingUC.SubCategoryType.FTP;
			tnCountryTech.LastNode.ImageKey = EmailFtpSettingUC.SubCategoryType.FTP.ToString();
			tnCountryTech.LastNode.SelectedImageKey = EmailFtpSettingUC.SubCategoryType.FTP.ToString();

			tnCountryTech.Nodes.Add(Glossary.GetString(2292));  //Send&Receive
			tnCountryTech.LastNode.Tag = EmailFtpSettingUC.SubCategoryType.SendReceive;
			tnCountryTech.LastNode.ImageKey = EmailFtpSettingUC.SubCategoryType.SendReceive.ToString();
			tnCountryTech.LastNode.SelectedImageKey = EmailFtpSettingUC.SubCategoryType.SendReceive.ToString();
							
			tnCountryTech.Nodes.Add(Glossary.GetString(2250));	//Proxy
			tnCountryTech.LastNode.Tag = EmailFtpSettingUC.SubCategoryType.Proxy;
			tnCountryTech.LastNode.ImageKey = EmailFtpSettingUC.SubCategoryType.Proxy.ToString();
			tnCountryTech.LastNode.SelectedImageKey = EmailFtpSettingUC.SubCategoryType.Proxy.ToString();
			
			this.trvSubCategory.ExpandAll();
			// Setting SelectedNode raises AfterSelect, which calls ChangeSubCategory("Email"). On
			// the first call this builds the Email detail.
			this.trvSubCategory.SelectedNode = tnCountryTech.FirstNode;
			this.trvSubCategory.EndUpdate();
		}
		#endregion

		#region override METHOD
		protected override void CreateSubCategoryHash()
		{			
			// Clearing first means a repeated call does not add the same four keys again.
			_hstSubCategory.Clear();
			_hstSubCategory.Add(EmailFtpSettingUC.SubCategoryType.Email.ToString(), _ucEmail);
			_hstSubCategory.Add(EmailFtpSettingUC.SubCategoryType.FTP.ToString(), _ucFTP);
			_hstSubCategory.Add(EmailFtpSettingUC.SubCategoryType.SendReceive.ToString(), _ucSendReceive);
			_hstSubCategory.Add(EmailFtpSettingUC.SubCategoryType.Proxy.ToString(), _ucProxy);

			base.CreateSubCategoryHash();
		}

		protected override void CreateTreeViewImageList()
		{			
			// A new list is built on each call. The root's image key is the glossary string 2395,
			// so it must stay identical to the text SetTreeView uses for the root's ImageKey.
			_imglstTreeImages = new ImageList();			
			_imglstTreeImages.ColorDepth = ColorDepth.Depth32Bit;
			_imglstTreeImages.Images.Clear();
			_imglstTreeImages.Images.Add(Glossary.GetString(2395), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_E_mailFTP_22"));   //E-mail &FTP(s)
			_imglstTreeImages.Images.Add(EmailFtpSettingUC.SubCategoryType.Email.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_E_mail_22"));
			_imglstTreeImages.Images.Add(EmailFtpSettingUC.SubCategoryType.FTP.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_FTP_22"));
			_imglstTreeImages.Images.Add(EmailFtpSettingUC.SubCategoryType.SendReceive.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_SendReceive_22"));
			_imglstTreeImages.Images.Add(EmailFtpSettingUC.SubCategoryType.Proxy.ToString(), GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Proxy_22"));

			base.CreateTreeViewImageList();
		}

		/// <summary>
		/// Rebuilds the tree for the current profile. Existing nodes are cleared first, so each
		/// call leaves a single root.
		/// </summary>
		public override void SetEachProfileSettings()
		{
			// Without this Clear, each profile change would append a second root with its own
			// children.
			this.trvSubCategory.Nodes.Clear();
			SetTreeView();
		}

		public override void ChangeSubCategory(string strSubCtg)
		{
			// A null value marks a sub-category whose detail has not been created yet. Once it
			// exists, later calls skip straight to the base switch.
			if (_hstSubCategory[strSubCtg] == null)
			{
				if (strSubCtg == EmailFtpSettingUC.SubCategoryType.Email.ToString())
				{
					_ucEmail = new EmailFTPEmailDetailUC();
					_hstSubCategory[strSubCtg] = _ucEmail;
					_ucEmail.CategoryChanged += new SetCategoryChangeEventHander(SettingDetail_CategoryChange);
					_ucEmail.FolderInformationChanged += new FolderInformationChangeEventHandler(SettingDetailUC_FolderInformationChanged);
					_ucEmail.ProfileChanged +=new ProfileChangeEventHandler(SettingUC_ProfileChanged);
					_ucEmail.ProfileDeleted +=new ProfileChangeEventHandler(SettingUC_ProfileDeleted);
					
				}
				else if (strSubCtg == EmailFtpSettingUC.SubCategoryType.FTP.ToString())
				{
					_ucFTP = new EmailFTPFTPDetailUC();
					_hstSubCategory[strSubCtg] = _ucFTP;
					_ucFTP.CategoryChanged += new SetCategoryChangeEventHander(SettingDetail_CategoryChange);
					_ucFTP.FolderInformationChanged += new FolderInformationChangeEventHandler(SettingDetailUC_FolderInformationChanged);
					_ucFTP.ProfileChanged +=new ProfileChangeEventHandler(SettingUC_ProfileChanged);
					_ucFTP.ProfileDeleted +=new ProfileChangeEventHandler(SettingUC_ProfileDeleted);
				}
				else if (strSubCtg == EmailFtpSettingUC.SubCategoryType.SendReceive.ToString())
				{
					// Send/Receive subscribes only to the shared CheckApply and OptionEdited
					// handlers below. Proxy adds just CategoryChanged.
					_ucSendReceive = new EmailFTPSendReceiveDetailUC(); 
					_hstSubCategory[strSubCtg] = _ucSendReceive;
				}
				else if (strSubCtg == EmailFtpSettingUC.SubCategoryType.Proxy.ToString())
				{
					_ucProxy = new EmailFTPProxyDetailUC();
					_hstSubCategory[strSubCtg] = _ucProxy;
					_ucProxy.CategoryChanged += new SetCategoryChangeEventHander(SettingDetail_CategoryChange);
				}

				// Common wiring for whichever detail was just created. The option manager and
				// profile are assigned before CallSetEachProfileSettings so the detail loads its
				// settings from the current profile, and only then is it added to the panel.
				SettingDetailUC ucSettingDetail = (SettingDetailUC)_hstSubCategory[strSubCtg];
				ucSettingDetail.CacheOptionManager = this.CacheOptionManager;
				ucSettingDetail.CheckApply +=new CheckEventHandler(OnCheckApply);
				ucSettingDetail.OptionEdited+=new SimpleEventHandler(base.OnOptionEdited);
				ucSettingDetail.Profile = this.Profile;
				ucSettingDetail.ProfileName = this.ProfileName;
				ucSettingDetail.CallSetEachProfileSettings();
				
				pnlSubCategory.Controls.Add(ucSettingDetail);
			}
			
			// Runs whether or not the detail was created in this call, so the base class always
			// receives the requested key.
			base.ChangeSubCategory (strSubCtg);
		}
		#endregion

		#region EVENT HANDLER
		
		
		private void trvSubCategory_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Every node built by SetTreeView carries a Tag. Its enum name is the table key, so
			// clicking the root also passes "Email".
			if (e.Node.Tag != null)
				ChangeSubCategory(e.Node.Tag.ToString());
		}

		/// <summary>
		/// Re-raises the detail's category change as this control's own event, so its listeners
		/// never subscribe to detail controls directly.
		/// </summary>
		private void SettingDetail_CategoryChange(object sender, CategoryChangeEventArgs objArgs)
		{
			this.OnCategoryChanged(sender, objArgs);
		}

		/// <summary>
		/// Forwards profile deletion and change from the Email and FTP details to this control's
		/// listeners.
		/// </summary>
		private void SettingUC_ProfileDeleted(OptionManagement.XmlData profile)
		{
			this.OnProfileDeleted(profile);
		}

		private void SettingUC_ProfileChanged(OptionManagement.XmlData profile)
		{
			this.OnProfileChanged(profile);
		}
		#endregion

		
		internal CommonMethods.HelpTopic GetHelpContextID()
		{
			// Both branches below overwrite this initial value, so Common is never returned. For
			// example, an Administrator profile with "FTP" selected gives DM_OPT_EMAILFTP_FTP. Any
			// other profile with no matching sub-category gives TM_OPT_EMAILFTP.
			CommonMethods.HelpTopic objHelpTopic = CommonMethods.HelpTopic.Common;

			// Administrator and AuthorGroup profiles get the DM_ topics. Every other profile type
			// gets the TM_ topics.
			if(Profile == OptionBaseForm.ProfileType.Administrator || Profile == OptionBaseForm.ProfileType.AuthorGroup) 
			{
				objHelpTopic = CommonMethods.HelpTopic.DM_OPT_EMAILFTP;
				
				if(this._strSelectedSubCtg.Equals(EmailFtpSettingUC.SubCategoryType.Email.ToString()))
				{
					objHelpTopic = CommonMethods.HelpTopic.DM_OPT_EMAILFTP_EMAIL;
				}				
				else if(this._strSelectedSubCtg.Equals(EmailFtpSettingUC.SubCategoryType.FTP.ToString()))
				{
					objHelpTopic = CommonMethods.HelpTopic.DM_OPT_EMAILFTP_FTP;
				}
				else if(this._strSelectedSubCtg.Equals(EmailFtpSettingUC.SubCategoryType.SendReceive.ToString()))
				{
					objHelpTopic = CommonMethods.HelpTopic.DM_OPT_EMAILFTP_SENDRECIEVE;
				}
				else if(this._strSelectedSubCtg.Equals(EmailFtpSettingUC.SubCategoryType.Proxy.ToString()))
				{
					objHelpTopic = CommonMethods.HelpTopic.DM_OPT_EMAILFTP_PROXY;
				}
			} 
			else 
			{
				objHelpTopic = CommonMethods.HelpTopic.TM_OPT_EMAILFTP;
				if(this._strSelectedSubCtg.Equals(EmailFtpSettingUC.SubCategoryType.Email.ToString()))
				{					
					objHelpTopic = CommonMethods.HelpTopic.TM_OPT_EMAILFTP_EMAIL;
				}
				else if(this._strSelectedSubCtg.Equals(EmailFtpSettingUC.SubCategoryType.FTP.ToString()))
				{					
					objHelpTopic = CommonMethods.HelpTopic.TM_OPT_EMAILFTP_FTP;
				}
				else if(this._strSelectedSubCtg.Equals(EmailFtpSettingUC.SubCategoryType.SendReceive.ToString()))
				{
					objHelpTopic = CommonMethods.HelpTopic.TM_OPT_EMAILFTP_SENDRECIEVE;
				}
				else if(this._strSelectedSubCtg.Equals(EmailFtpSettingUC.SubCategoryType.Proxy.ToString()))
				{
					objHelpTopic = CommonMethods.HelpTopic.TM_OPT_EMAILFTP_PROXY;
				}
			}

			return objHelpTopic;
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not from finalization.
			// The base class is called in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// trvSubCategory
			// 
			this.trvSubCategory.LineColor = System.Drawing.Color.Black;
			this.trvSubCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvSubCategory_AfterSelect);
			// 
			// EmailFtpSettingUC
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "EmailFtpSettingUC";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
