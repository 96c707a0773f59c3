/*
 * Shows the e-mail profiles on an options page and keeps them in the cache option manager. Each
 * button action follows the same path: it changes the cache directly, rebuilds the list from the
 * cache, calls ApplySetting, and then raises the profile event. LoadOptions first reads the add
 * and delete locks, then builds the list. Every list row carries its profile object in Tag, and
 * the selection-based actions read the profile from there.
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
	/// オプション画面の E-mail のページです。E-mail のプロファイルを一覧し、E-mail ウィザードで追加・変更し、
	/// 削除し、既定のプロファイルを選びます。変更はすぐにキャッシュオプションマネージャーに書きます。
	/// </summary>
	public class EmailFTPEmailDetailUC : SettingDetailUC
	{
		private ListView lvwProfile;
		private ColumnHeader colName;
		private ColumnHeader colProtocol;
		private ColumnHeader colDefault;
		/// <summary>
		/// Add, modify and delete are LockButtons, but only add and delete get a lock condition
		/// from the stored configuration.
		/// </summary>
		private LockButton btnAdd;
		private LockButton btnModify;
		private LockButton btnDelete;
		private Button btnDefault;
		private Button btnReturn;

		/// <summary>E-mail の追加・削除のロック</summary>
		private CfgMfEmail _objCfgMfEmail;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EmailFTPEmailDetailUC()
		{
			InitializeComponent();
		}

		#region 設定ページ
		protected override void SetEachProfileSettings()
		{
			colName.Text = Glossary.GetString((int)Glossary.ID.EMAILWIZARD_PROFILE_NAME);
			colProtocol.Text = Glossary.GetString((int)Glossary.ID.PROFILE_PROTOCOL);
			colDefault.Text = Glossary.GetString((int)Glossary.ID.PROFILE_DEFAULT);
			btnAdd.Text = Glossary.GetString((int)Glossary.ID.PROFILE_ADD);
			btnModify.Text = Glossary.GetString((int)Glossary.ID.PROFILE_MODIFY);
			btnDelete.Text = Glossary.GetString((int)Glossary.ID.PROFILE_DELETE);
			btnDefault.Text = Glossary.GetString((int)Glossary.ID.PROFILE_SET_DEFAULT);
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
			if (CacheOptionManager.GetCfgMfEmail(out _objCfgMfEmail) == Return.retSuccess && _objCfgMfEmail != null)
			{
				btnAdd.ControlLocked = GetLockCondition(_objCfgMfEmail.strAddGroup, _objCfgMfEmail.strAddUser);
				btnDelete.ControlLocked = GetLockCondition(_objCfgMfEmail.strDeleteGroup, _objCfgMfEmail.strDeleteUser);
			}
			else
			{
				Log.Output(Log.LogType.Error, "EmailFTPEmailDetailUC", "LoadOptions", "OptionManagerにMailFtp/EmailのXML情報がない");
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
			// The list is cleared and rebuilt on every call, which also drops the selection, so
			// SetButtonEnabled then disables modify, delete and default.
			lvwProfile.BeginUpdate();
			lvwProfile.Items.Clear();
			foreach (CfgMfEmailProfile profile in GetProfileList())
			{
				ListViewItem item = new ListViewItem(profile.strProfileName);
				item.SubItems.Add(GetProtocolText(profile));
				// The default column shows "*" only when UintToBool reports uiProfileDefault as
				// set.
				item.SubItems.Add(UintToBool(profile.uiProfileDefault) ? "*" : "");
				item.Tag = profile;
				lvwProfile.Items.Add(item);
			}
			lvwProfile.EndUpdate();
			SetButtonEnabled();
		}

		/// <summary>プロファイルの種類の表示名</summary>
		private static string GetProtocolText(CfgMfEmailProfile profile)
		{
			// The web mail type wins over uiProtocol. For example, a profile with uiWebMailType 1
			// and protocol IMAP is shown with the web mail label. Any protocol other than IMAP or
			// Outlook is shown as POP3.
			if (profile.uiWebMailType != (uint)EmailFTP.WebMailType.None)
				return Glossary.GetString((int)Glossary.ID.EMAILWIZARD_WEBMAIL);

			switch ((Protocol)profile.uiProtocol)
			{
				case Protocol.IMAP:
					return Glossary.GetString((int)Glossary.ID.EMAILWIZARD_IMAP);
				case Protocol.Outlook:
					return Glossary.GetString((int)Glossary.ID.EMAILWIZARD_OUTLOOK);
				default:
					return Glossary.GetString((int)Glossary.ID.EMAILWIZARD_POP3);
			}
		}

		private ArrayList GetProfileList()
		{
			ArrayList profiles;
			// A failed read or a null list becomes an empty list, so callers never receive null.
			if (CacheOptionManager.GetCfgMfEmailProfileList(out profiles) != Return.retSuccess || profiles == null)
				return new ArrayList();
			return profiles;
		}

		/// <summary>登録済みのプロファイル名（除くプロファイル以外）</summary>
		private Hashtable GetProfileNames(CfgMfEmailProfile except)
		{
			// The excluded profile is matched by id, so a profile being edited does not count its
			// own name as taken. When names repeat, the first profile with that name is the one
			// stored.
			Hashtable names = new Hashtable();
			foreach (CfgMfEmailProfile profile in GetProfileList())
			{
				if (except != null && profile.uiProfileId == except.uiProfileId)
					continue;
				if (!names.ContainsKey(profile.strProfileName))
					names.Add(profile.strProfileName, profile);
			}
			return names;
		}

		private CfgMfEmailProfile SelectedProfile
		{
			get
			{
				// MultiSelect is off, so at most one item is selected. The result is null when
				// nothing is selected or when Tag is not an e-mail profile.
				if (lvwProfile.SelectedItems.Count == 0)
					return null;
				return lvwProfile.SelectedItems[0].Tag as CfgMfEmailProfile;
			}
		}

		private void SetButtonEnabled()
		{
			bool selected = (SelectedProfile != null);
			btnModify.Enabled = selected;
			btnDelete.Enabled = selected;
			btnDefault.Enabled = selected;
		}

		private UserManagementCategory GetCategory()
		{
			// The AuthorGroup and TranscriptionistGroup profile types use the Group category, and
			// all other types use Normal.
			return (Profile == OptionBaseForm.ProfileType.AuthorGroup || Profile == OptionBaseForm.ProfileType.TranscriptionistGroup)
				? UserManagementCategory.Group : UserManagementCategory.Normal;
		}

		/// <summary>E-mail ウィザードで新しいプロファイルを作って追加します</summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			// Cancelling the wizard returns before any profile is created. After OK, a blank
			// profile is created and the wizard fills it in, and a null result stops the add.
			using (EmailWizardForm wizard = new EmailWizardForm())
			{
				wizard.ProfileCategory = GetCategory();
				wizard.ProfileNames = GetProfileNames(null);
				wizard.CheckProtocolEnabled();
				if (wizard.ShowDialog(this) != DialogResult.OK)
					return;

				CfgMfEmailProfile profile;
				CacheOptionManager.CreateCfgMfEmailProfile(out profile);
				wizard.SetEmailProfile(ref profile, String.Empty);
				if (profile == null)
					return;

				// 最初のプロファイルは既定にする
				if (GetProfileList().Count == 0)
					profile.uiProfileDefault = 1;
				// Only when the add succeeds does the page rebuild the list, apply settings and
				// raise the change, in that order; on failure nothing is refreshed.
				if (CacheOptionManager.AddCfgMfEmailProfile(profile) == Return.retSuccess)
				{
					LoadProfileList();
					ApplySetting();
					OnProfileChanged(profile);
				}
			}
		}

		/// <summary>選んだプロファイルを E-mail ウィザードで変更します</summary>
		private void btnModify_Click(object sender, EventArgs e)
		{
			CfgMfEmailProfile profile = SelectedProfile;
			if (profile == null)
				return;

			using (EmailWizardForm wizard = new EmailWizardForm())
			{
				wizard.ProfileCategory = GetCategory();
				wizard.ProfileNames = GetProfileNames(profile);
				wizard.LoadEmailProfile(profile);
				// The wizard skips its first page based on the stored protocol, and the stored
				// profile name is passed back when the edit is written.
				wizard.SkipFirstPage((Protocol)profile.uiProtocol);
				if (wizard.ShowDialog(this) != DialogResult.OK)
					return;

				wizard.SetEmailProfile(ref profile, profile.strProfileName);
				if (profile != null && CacheOptionManager.SetCfgMfEmailProfile(profile) == Return.retSuccess)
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
			CfgMfEmailProfile profile = SelectedProfile;
			if (profile == null)
				return;

			// Any answer other than Yes cancels the delete.
			if (MessageBox.Show(Glossary.GetString((int)Glossary.ID.PROFILE_DELETE_CONFIRM), Glossary.GetString(OPTIONMESSAGE.COMMON_TITLE), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			if (CacheOptionManager.RemoveCfgMfEmailProfile(profile.uiProfileId) == Return.retSuccess)
			{
				LoadProfileList();
				ApplySetting();
				OnProfileDeleted(profile);
			}
		}

		/// <summary>選んだプロファイルを既定にします（ほかは既定でなくします）</summary>
		private void btnDefault_Click(object sender, EventArgs e)
		{
			CfgMfEmailProfile selected = SelectedProfile;
			if (selected == null)
				return;

			// Only profiles whose flag actually changes are written back. For example, if A is the
			// default and C is selected, A is set to 0, C is set to 1, and B is not written.
			foreach (CfgMfEmailProfile profile in GetProfileList())
			{
				uint isDefault = (profile.uiProfileId == selected.uiProfileId) ? 1u : 0u;
				if (profile.uiProfileDefault != isDefault)
				{
					profile.uiProfileDefault = isDefault;
					CacheOptionManager.SetCfgMfEmailProfile(profile);
				}
			}
			LoadProfileList();
			ApplySetting();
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
			this.colProtocol = new ColumnHeader();
			this.colDefault = new ColumnHeader();
			this.btnAdd = new LockButton();
			this.btnModify = new LockButton();
			this.btnDelete = new LockButton();
			this.btnDefault = new Button();
			this.btnReturn = new Button();
			this.SuspendLayout();
			this.colName.Width = 260;
			this.colProtocol.Width = 160;
			this.colDefault.Width = 80;
			this.lvwProfile.Columns.AddRange(new ColumnHeader[] { this.colName, this.colProtocol, this.colDefault });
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
			this.btnDefault.Location = new Point(540, 140);
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Size = new Size(90, 28);
			this.btnDefault.TabIndex = 4;
			this.btnDefault.Click += new EventHandler(this.btnDefault_Click);
			this.btnReturn.Location = new Point(540, 0);
			this.btnReturn.Name = "btnReturn";
			this.btnReturn.Size = new Size(90, 24);
			this.btnReturn.Visible = false;
			this.btnReturn.Click += new EventHandler(this.btnReturn_Click);
			this.Controls.Add(this.lvwProfile);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnModify);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnDefault);
			this.Controls.Add(this.btnReturn);
			this.Name = "EmailFTPEmailDetailUC";
			this.Size = new Size(640, 536);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
