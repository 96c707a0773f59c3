/*
 * Shows the FTP profiles on an options page and keeps them in the cache option manager. Each
 * button action changes the cache directly, rebuilds the list from the cache, calls ApplySetting,
 * and then raises the profile event. LoadOptions first reads the add and delete locks, then builds
 * the list. Each row keeps its profile in Tag for the selection-based actions. Unlike the e-mail
 * page, there is no default column or default button, and a first profile is not marked in any
 * way.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// オプション画面の FTP のページです。FTP のプロファイルを一覧し、FTP ウィザードで追加・変更し、
	/// 削除します。変更はすぐにキャッシュオプションマネージャーに書きます。
	/// </summary>
	public class EmailFTPFTPDetailUC : SettingDetailUC
	{
		private ListView lvwProfile;
		private ColumnHeader colName;
		private ColumnHeader colServer;
		/// <summary>
		/// Add, modify and delete are LockButtons, but only add and delete get a lock condition
		/// from the stored configuration.
		/// </summary>
		private LockButton btnAdd;
		private LockButton btnModify;
		private LockButton btnDelete;
		private Button btnReturn;

		/// <summary>FTP の追加・削除のロック</summary>
		private CfgMfFTP _objCfgMfFTP;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EmailFTPFTPDetailUC()
		{
			InitializeComponent();
		}

		#region 設定ページ
		protected override void SetEachProfileSettings()
		{
			colName.Text = Glossary.GetString((int)Glossary.ID.EMAILWIZARD_PROFILE_NAME);
			colServer.Text = Glossary.GetString((int)Glossary.ID.PROFILE_SERVER);
			btnAdd.Text = Glossary.GetString((int)Glossary.ID.PROFILE_ADD);
			btnModify.Text = Glossary.GetString((int)Glossary.ID.PROFILE_MODIFY);
			btnDelete.Text = Glossary.GetString((int)Glossary.ID.PROFILE_DELETE);
			btnReturn.Image = Accessor.GetImage("DM_TM_BackToOriginalPage");
		}

		/// <summary>プロファイルの一覧と、追加・削除のロックを読み込みます</summary>
		protected override void LoadOptions()
		{
			// The loading flag stays raised through the lock reads and the list rebuild, and is
			// cleared before base.LoadOptions runs.
			_blnDataLoading = true;

			// When the configuration cannot be read, the buttons keep their current lock state and
			// an error is logged, but the profile list is still loaded.
			if (CacheOptionManager.GetCfgMfFTP(out _objCfgMfFTP) == Return.retSuccess && _objCfgMfFTP != null)
			{
				btnAdd.ControlLocked = GetLockCondition(_objCfgMfFTP.strAddGroup, _objCfgMfFTP.strAddUser);
				btnDelete.ControlLocked = GetLockCondition(_objCfgMfFTP.strDeleteGroup, _objCfgMfFTP.strDeleteUser);
			}
			else
			{
				Log.Output(Log.LogType.Error, "EmailFTPFTPDetailUC", "LoadOptions", "OptionManagerにMailFtp/FTPのXML情報がない");
			}
			LoadProfileList();

			_blnDataLoading = false;
			base.LoadOptions();
		}

		public override void ShowLinkReturnButton()
		{
			btnReturn.Show();
		}

		public override void HideLinkReturnButton()
		{
			btnReturn.Hide();
		}
		#endregion

		#region プロファイル
		/// <summary>プロファイルの一覧を表示し直します</summary>
		private void LoadProfileList()
		{
			// The list is rebuilt from scratch and the selection is lost, so SetButtonEnabled then
			// disables modify and delete.
			lvwProfile.BeginUpdate();
			lvwProfile.Items.Clear();
			foreach (CfgMfFTPProfile profile in GetProfileList())
			{
				ListViewItem item = new ListViewItem(profile.strProfileName);
				// The second column shows the profile's server address as stored, with no
				// formatting.
				item.SubItems.Add(profile.strServerInformationAddress);
				item.Tag = profile;
				lvwProfile.Items.Add(item);
			}
			lvwProfile.EndUpdate();
			SetButtonEnabled();
		}

		private ArrayList GetProfileList()
		{
			ArrayList profiles;
			// A failed read or a null list becomes an empty list, so callers never receive null.
			if (CacheOptionManager.GetCfgMfFTPProfileList(out profiles) != Return.retSuccess || profiles == null)
				return new ArrayList();
			return profiles;
		}

		/// <summary>登録済みのプロファイル名（除くプロファイル以外）</summary>
		private Hashtable GetProfileNames(CfgMfFTPProfile except)
		{
			// The excluded profile is matched by id, so an edited profile can keep its own name.
			// When names repeat, the first profile with that name is the one stored.
			Hashtable names = new Hashtable();
			foreach (CfgMfFTPProfile profile in GetProfileList())
			{
				if (except != null && profile.uiProfileId == except.uiProfileId)
					continue;
				if (!names.ContainsKey(profile.strProfileName))
					names.Add(profile.strProfileName, profile);
			}
			return names;
		}

		private CfgMfFTPProfile SelectedProfile
		{
			get
			{
				// MultiSelect is off, so at most one item is selected. The result is null when
				// nothing is selected or when Tag is not an FTP profile.
				if (lvwProfile.SelectedItems.Count == 0)
					return null;
				return lvwProfile.SelectedItems[0].Tag as CfgMfFTPProfile;
			}
		}

		private void SetButtonEnabled()
		{
			bool selected = (SelectedProfile != null);
			btnModify.Enabled = selected;
			btnDelete.Enabled = selected;
		}

		/// <summary>FTP ウィザードで新しいプロファイルを作って追加します</summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			using (FTPWizardForm wizard = new FTPWizardForm())
			{
				// The wizard gets the page's profile type and the current module type from
				// UtilDataManager. The same setup is repeated for modify.
				wizard.ProfileType = Profile;
				wizard.ProfileNames = GetProfileNames(null);
				wizard.ModuleType = (uint)UtilDataManager.GetInstance().ModuleType;
				if (wizard.ShowDialog(this) != DialogResult.OK)
					return;

				CfgMfFTPProfile profile;
				// The blank profile is created only after OK. The wizard then fills it in, and a
				// null result stops the add.
				CacheOptionManager.CreateCfgMfFTPProfile(out profile);
				wizard.SetFTPProfile(ref profile, String.Empty);
				if (profile == null)
					return;

				// Only when the add succeeds does the page rebuild the list, apply settings and
				// raise the change, in that order.
				if (CacheOptionManager.AddCfgMfFTPProfile(profile) == Return.retSuccess)
				{
					LoadProfileList();
					ApplySetting();
					OnProfileChanged(profile);
				}
			}
		}

		/// <summary>選んだプロファイルを FTP ウィザードで変更します</summary>
		private void btnModify_Click(object sender, EventArgs e)
		{
			CfgMfFTPProfile profile = SelectedProfile;
			if (profile == null)
				return;

			using (FTPWizardForm wizard = new FTPWizardForm())
			{
				wizard.ProfileType = Profile;
				wizard.ProfileNames = GetProfileNames(profile);
				wizard.ModuleType = (uint)UtilDataManager.GetInstance().ModuleType;
				// The wizard is loaded from the selected profile and shows no skipped pages. The
				// stored name is passed back when the profile is written.
				wizard.LoadFTPProfile(profile);
				if (wizard.ShowDialog(this) != DialogResult.OK)
					return;

				wizard.SetFTPProfile(ref profile, profile.strProfileName);
				if (profile != null && CacheOptionManager.SetCfgMfFTPProfile(profile) == Return.retSuccess)
				{
					LoadProfileList();
					ApplySetting();
					OnProfileChanged(profile);
				}
			}
		}

		/// <summary>選んだプロファイルを削除します</summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			CfgMfFTPProfile profile = SelectedProfile;
			if (profile == null)
				return;

			// Any answer other than Yes cancels the delete.
			if (MessageBox.Show(Glossary.GetString((int)Glossary.ID.PROFILE_DELETE_CONFIRM), Glossary.GetString(OPTIONMESSAGE.COMMON_TITLE), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			// The profile is removed by id, and the list, settings and delete event are updated
			// only when the removal succeeds.
			if (CacheOptionManager.RemoveCfgMfFTPProfile(profile.uiProfileId) == Return.retSuccess)
			{
				LoadProfileList();
				ApplySetting();
				OnProfileDeleted(profile);
			}
		}

		private void lvwProfile_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetButtonEnabled();
		}

		private void btnReturn_Click(object sender, EventArgs e)
		{
			// Goes back to the category and subcategory stored in the base class.
			OnChangeCategory(null, null, _strReturnCategory, _strReturnSubCategory, null);
		}
		#endregion

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// The return button starts hidden and appears only through ShowLinkReturnButton.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvwProfile = new ListView();
			this.colName = new ColumnHeader();
			this.colServer = new ColumnHeader();
			this.btnAdd = new LockButton();
			this.btnModify = new LockButton();
			this.btnDelete = new LockButton();
			this.btnReturn = new Button();
			this.SuspendLayout();
			this.colName.Width = 260;
			this.colServer.Width = 160;
			this.lvwProfile.Columns.AddRange(new ColumnHeader[] { this.colName, this.colServer });
			this.lvwProfile.FullRowSelect = true;
			this.lvwProfile.HideSelection = false;
			this.lvwProfile.MultiSelect = false;
			this.lvwProfile.View = View.Details;
			this.lvwProfile.Location = new Point(8, 32);
			this.lvwProfile.Name = "lvwProfile";
			this.lvwProfile.Size = new Size(520, 300);
			this.lvwProfile.TabIndex = 0;
			this.lvwProfile.SelectedIndexChanged += new EventHandler(this.lvwProfile_SelectedIndexChanged);
			this.btnAdd.Location = new Point(540, 32);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new Size(90, 28);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
			this.btnModify.Location = new Point(540, 68);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new Size(90, 28);
			this.btnModify.TabIndex = 2;
			this.btnModify.Click += new EventHandler(this.btnModify_Click);
			this.btnDelete.Location = new Point(540, 104);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new Size(90, 28);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
			this.btnReturn.Location = new Point(540, 0);
			this.btnReturn.Name = "btnReturn";
			this.btnReturn.Size = new Size(90, 24);
			this.btnReturn.Visible = false;
			this.btnReturn.Click += new EventHandler(this.btnReturn_Click);
			this.Controls.Add(this.lvwProfile);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnModify);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnReturn);
			this.Name = "EmailFTPFTPDetailUC";
			this.Size = new Size(640, 536);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
