using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using DSS.GUIControlLib.OptionDialog;
using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;
using DSS.UtilityLib;
using OptionManagement;

namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// セットアップウィザードの基底フォームです。タイトル、進み具合、ページ、スキップ／戻る／次へ／キャンセルのボタンを持ち、
	/// ボタンは派生クラスが設定する SkipAction/BackAction/NextAction を実行します。
	/// DM・TM 共通のページ（送信方法、E-mail・FTP の設定、Dragon のプロファイルとテンプレート）をここで表示し、
	/// 前後のページへは派生クラスが設定するデリゲート（Before*/After*）で移ります。
	/// 値はオプションのキャッシュに書き戻し、完了時に派生クラスが適用します。
	/// </summary>
	public class WizardForm : CommonForm
	{
		#region フィールド
		private System.ComponentModel.IContainer components = null;
		private Label lblTitle;
		private Panel pnlMain;
		private Panel pnlButton;
		private Button btnSkip;
		private Button btnBack;
		private Button btnNext;
		private Button btnCancel;
		/// <summary>進み具合の表示領域</summary>
		protected Panel panelProgress;
		/// <summary>進み具合</summary>
		protected ProgressImage progressImage;

		/// <summary>閉じるときに確認しない</summary>
		protected bool isNotNeedConfirmationOfClose;

		/// <summary>
		/// Created by OptionManager.CreateCache in the constructor and handed to each page, so page
		/// edits go only into this cache.
		/// </summary>
		private CacheOptionManager cacheOptionManager;
		/// <summary>
		/// Created once on first display and reused, so the choice survives moving back and forth.
		/// </summary>
		private DictationMethodControl dictationMethodControl;
		private ProfileSelectionControl profileSelectionControl;
		/// <summary>
		/// Holds the profile chosen on the e-mail page. It is reset to null when FTP or no sending
		/// is chosen, and WriteBackAllOptions writes it back first.
		/// </summary>
		private CfgMfEmailProfile emailProfile;
		#endregion

		#region ページの移動
		/// <summary>
		/// Replaced by each Show* method. A null action makes its button do nothing.
		/// </summary>
		protected Action SkipAction;
		protected Action BackAction;
		protected Action NextAction;
		/// <summary>送信方法のページの前のページ</summary>
		protected Action BeforeDictationMethodShowed;
		/// <summary>送信方法（と E-mail・FTP）のページの次のページ</summary>
		protected Action AfterDictationMethodShowed;
		/// <summary>Dragon のプロファイルのページの前のページ</summary>
		protected Action BeforeSRProfileSettingsShowed;
		/// <summary>音声認識のページの次のページ</summary>
		protected Action AfterSRPageShowed;
		/// <summary>音声認識のページの次のページ（完了のページ）の前のページ</summary>
		protected Action BeforeSRNextPageShowed;
		#endregion

		#region 共通のページ
		/// <summary>
		/// Created by the derived form. ShowFtpSetting and the Dragon pages use these without a
		/// null check, and WriteBackAllOptions skips the null ones.
		/// </summary>
		protected DragonProfileSettingsControl DragonProfileSettingsControl;
		protected DragonTemplateSettingsControl DragonTemplateSettingsControl;
		protected FtpControl FtpControl;
		protected FinishedControl FinishedControl;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="optionManager">オプションマネージャー（ページはそのキャッシュを編集する）</param>
		/// <param name="isStarting">初回起動から開いた（ようこそのページから始める）</param>
		public WizardForm(OptionManager optionManager, bool isStarting)
		{
			InitializeComponent();
			this.OptionManager = optionManager;
			this.IsStarting = isStarting;
			// The cache is created before any page exists, since pages receive it in their Show*
			// methods.
			optionManager.CreateCache(out cacheOptionManager);
			this.IsDNSInstalled = DragonSpeech.IsValid();

			this.Text = Glossary.GetString(Glossary.ID.SETUP_WIZARD_TITLE);
			this.btnSkip.Text = Glossary.GetString(Glossary.ID.SETUP_WIZARD_SKIP);
			this.btnBack.Text = Glossary.GetString(1971);
			this.btnNext.Text = Glossary.GetString(1974);
			this.btnCancel.Text = Glossary.GetString(3030);
			// Every close goes through WizardForm_FormClosing, which asks first and deletes the
			// cache.
			this.FormClosing += new FormClosingEventHandler(WizardForm_FormClosing);
			SetNeutralButton();
		}
		#endregion

		#region プロパティ
		/// <summary>オプションマネージャー</summary>
		protected OptionManager OptionManager { get; private set; }

		/// <summary>ページが編集するオプションのキャッシュ</summary>
		protected CacheOptionManager CacheOptionManager
		{
			get { return cacheOptionManager; }
		}

		/// <summary>初回起動から開いた</summary>
		protected bool IsStarting { get; private set; }

		/// <summary>Dragon（音声認識エンジン）がある</summary>
		protected bool IsDNSInstalled { get; private set; }

		/// <summary>DM と TM を初めて一緒に起動した</summary>
		public bool IsFirstStartBothDmAndTm { get; set; }

		/// <summary>ステップ数</summary>
		protected int MaxPageCount { get; set; }

		/// <summary>送信方法のページのステップ</summary>
		protected int DictationMethodPageNum { get; set; }

		/// <summary>E-mail・FTP のページのステップ</summary>
		protected int FtpEmailPageNum { get; set; }

		/// <summary>ページのタイトル</summary>
		protected string LabelTitleText
		{
			get { return lblTitle.Text; }
			set { lblTitle.Text = value; }
		}

		/// <summary>閉じるときに確認しない</summary>
		protected bool IsNotNeedConfirmationOfClose
		{
			get { return isNotNeedConfirmationOfClose; }
			set { isNotNeedConfirmationOfClose = value; }
		}
		#endregion

		#region ボタン
		/// <summary>ようこそのページ（スキップと次へ）</summary>
		protected void SetWelcomeButton()
		{
			btnSkip.Visible = true;
			btnSkip.Enabled = true;
			btnBack.Visible = false;
			btnNext.Text = Glossary.GetString(1974);
		}

		/// <summary>途中のページ（戻ると次へ）</summary>
		protected void SetNeutralButton()
		{
			// Skip is made visible but keeps its enabled state. Pages that forbid skipping call
			// DisableSkipButton.
			btnSkip.Visible = true;
			btnBack.Visible = true;
			btnNext.Text = Glossary.GetString(1974);
		}

		/// <summary>ようこそのページのないときの最初のページ（戻るがない）</summary>
		protected void SetAfterWelcomeButton()
		{
			btnSkip.Visible = true;
			btnBack.Visible = false;
			btnNext.Text = Glossary.GetString(1974);
		}

		/// <summary>完了のページ（次へが完了になる）</summary>
		protected void SetFinishedButton()
		{
			btnSkip.Visible = false;
			btnBack.Visible = true;
			btnNext.Text = Glossary.GetString(1911);
			// Next is enabled here because a page may have disabled it through OptionFilled.
			btnNext.Enabled = true;
		}

		protected void DisableSkipButton()
		{
			btnSkip.Enabled = false;
		}

		/// <summary>次へを有効／無効にします（ページの OptionFilled）</summary>
		protected void EnablesNextButton(bool enabled)
		{
			btnNext.Enabled = enabled;
		}

		private void btnSkip_Click(object sender, EventArgs e)
		{
			if (SkipAction != null)
			{
				SkipAction();
			}
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			if (BackAction != null)
			{
				BackAction();
			}
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			if (NextAction != null)
			{
				NextAction();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Close called from code reports CloseReason.UserClosing, so Cancel also asks for
			// confirmation unless the flag is set.
			this.Close();
		}
		#endregion

		#region ページ
		/// <summary>ページを表示します</summary>
		protected void SetMainPanel(Control page)
		{
			// Showing the page that is already in place changes nothing, not even the Next state.
			if (pnlMain.Controls.Contains(page))
			{
				return;
			}
			pnlMain.Controls.Clear();
			// Next is enabled before the new page is added. A page that needs input must report
			// OptionFilled(false) afterwards.
			btnNext.Enabled = true;
			pnlMain.Controls.Add(page);
		}

		/// <summary>進み具合を表示します</summary>
		protected void DrawProgressImg(int pageNum)
		{
			panelProgress.Visible = true;
			progressImage.CurrentNum = pageNum;
		}

		/// <summary>
		/// 送信方法（E-mail・FTP・送信しない）のページ
		/// </summary>
		protected void ShowDictationMethodSetting()
		{
			DrawProgressImg(DictationMethodPageNum);
			LabelTitleText = Glossary.GetString(Glossary.ID.SETUP_WIZARD_DICTATION_METHOD);
			if (dictationMethodControl == null)
			{
				dictationMethodControl = new DictationMethodControl();
				dictationMethodControl.CacheOptionManager = CacheOptionManager;
				dictationMethodControl.Initialize();
			}
			SetMainPanel(dictationMethodControl);
			// Back shows only when a previous page is set. Without one, this page acts as the
			// first page.
			if (BeforeDictationMethodShowed != null)
			{
				SetNeutralButton();
			}
			else
			{
				SetAfterWelcomeButton();
			}
			DisableSkipButton();
			// Skip is cleared and disabled from here on, so the shared pages cannot be skipped.
			SkipAction = null;
			BackAction = BeforeDictationMethodShowed;
			NextAction = delegate
			{
				// The result is ignored because this page always confirms.
				dictationMethodControl.Retain();
				if (dictationMethodControl.IsEmailSelected)
				{
					ShowEmailSetting();
				}
				else if (dictationMethodControl.IsFtpSelected)
				{
					ShowFtpSetting();
				}
				else
				{
					emailProfile = null;
					// AfterDictationMethodShowed is called without a null check, so derived forms
					// must set it before showing this page.
					AfterDictationMethodShowed();
				}
			};
		}

		/// <summary>
		/// E-mail の種類のページ。POP3/IMAP はメールの設定（E-mail ウィザード）を続けて開く
		/// </summary>
		protected virtual void ShowEmailSetting()
		{
			DrawProgressImg(FtpEmailPageNum);
			LabelTitleText = Glossary.GetString(Glossary.ID.SETUP_WIZARD_EMAIL);
			if (profileSelectionControl == null)
			{
				profileSelectionControl = new ProfileSelectionControl();
				profileSelectionControl.CacheOptionManager = CacheOptionManager;
				profileSelectionControl.Initialize();
			}
			SetMainPanel(profileSelectionControl);
			SetNeutralButton();
			DisableSkipButton();
			BackAction = delegate { ShowDictationMethodSetting(); };
			NextAction = delegate
			{
				// A null profile means the user backed out or the setup failed, so the wizard
				// stays on this page.
				CfgMfEmailProfile profile = GetEmailProfile();
				if (profile == null)
				{
					return;
				}
				emailProfile = profile;
				AfterDictationMethodShowed();
			};
		}

		/// <summary>選んだ種類の E-mail のプロファイル（やめたときは null）</summary>
		private CfgMfEmailProfile GetEmailProfile()
		{
			Protocol protocol = profileSelectionControl.GetSelectedProtocol();
			EmailFTP.WebMailType webMailType = profileSelectionControl.GetSelectedWebMailType();
			// A false result ends the attempt with null.
			if (!profileSelectionControl.ModifyProfileIsEMailOutBoxUseProfile(protocol, webMailType))
			{
				return null;
			}
			// Outlook, Notes and GroupWise profiles come from the selection page. Each Set* call
			// must succeed, or null is returned.
			switch (protocol)
			{
				case Protocol.Outlook:
					return profileSelectionControl.SetOutlookProfile(true) ? profileSelectionControl.OutlookProfile : null;
				case Protocol.Notes:
					return profileSelectionControl.SetNotesProfile() ? profileSelectionControl.NotesProfile : null;
				case Protocol.GroupWise:
					return profileSelectionControl.SetGroupWiseProfile() ? profileSelectionControl.GroupwiseProfile : null;
			}

			// POP3/IMAP（Web メールを含む）はサーバーの設定を E-mail ウィザードで入れる
			CfgMfEmailProfile profile;
			CacheOptionManager.CreateCfgMfEmailProfile(out profile);
			if (profile == null)
			{
				return null;
			}
			// The protocol and web-mail type are stored as uint values before the E-mail wizard
			// loads the profile.
			profile.uiProtocol = (uint)protocol;
			profile.uiWebMailType = (uint)webMailType;
			using (EmailWizardForm wizard = new EmailWizardForm())
			{
				wizard.ProfileNames = GetEmailProfileNames();
				wizard.LoadEmailProfile(profile);
				wizard.SkipFirstPage(protocol);
				// Any result but OK returns null, and the using block disposes the wizard either
				// way.
				if (wizard.ShowDialog(this) != DialogResult.OK)
				{
					return null;
				}
				// The wizard's entries are copied back into profile.
				wizard.SetEmailProfile(ref profile, String.Empty);
			}
			return profile;
		}

		/// <summary>登録済みの E-mail プロファイルの名前（E-mail ウィザードが重複を調べる）</summary>
		private Hashtable GetEmailProfileNames()
		{
			Hashtable names = new Hashtable();
			ArrayList profileList = profileSelectionControl.GetProfileList();
			if (profileList != null)
			{
				foreach (CfgMfEmailProfile profile in profileList)
				{
					// The indexer overwrites, so duplicate names keep the last profile.
					names[profile.strProfileName] = profile;
				}
			}
			return names;
		}

		/// <summary>FTP のページ</summary>
		protected virtual void ShowFtpSetting()
		{
			DrawProgressImg(FtpEmailPageNum);
			LabelTitleText = Glossary.GetString(Glossary.ID.SETUP_WIZARD_FTP);
			SetMainPanel(FtpControl);
			SetNeutralButton();
			DisableSkipButton();
			// SetMainPanel has just enabled Next, so the page reports its current fill state to
			// bring the button back in line.
			FtpControl.ExecuteEnablesButtonNext();
			BackAction = delegate { ShowDictationMethodSetting(); };
			NextAction = delegate
			{
				// An incomplete FTP page keeps the wizard here.
				if (!FtpControl.Retain())
				{
					return;
				}
				emailProfile = null;
				AfterDictationMethodShowed();
			};
		}

		/// <summary>Dragon のプロファイルのページ</summary>
		protected virtual void ShowDragonProfileSettings()
		{
			// This page and the template page do not update the step boxes.
			LabelTitleText = Glossary.GetString(Glossary.ID.SETUP_WIZARD_DRAGON_PROFILE);
			SetMainPanel(DragonProfileSettingsControl);
			SetNeutralButton();
			DisableSkipButton();
			// Back goes to whatever page the derived form set. If that delegate is null, Back does
			// nothing.
			BackAction = BeforeSRProfileSettingsShowed;
			NextAction = delegate
			{
				if (!DragonProfileSettingsControl.Retain())
				{
					return;
				}
				ShowDragonTemplateSettings();
			};
		}

		/// <summary>Dragon のテンプレートのページ</summary>
		protected virtual void ShowDragonTemplateSettings()
		{
			LabelTitleText = Glossary.GetString(Glossary.ID.SETUP_WIZARD_DRAGON_TEMPLATE);
			SetMainPanel(DragonTemplateSettingsControl);
			SetNeutralButton();
			DisableSkipButton();
			BackAction = delegate { ShowDragonProfileSettings(); };
			// 完了のページから戻るとこのページ
			BeforeSRNextPageShowed = delegate { ShowDragonTemplateSettings(); };
			NextAction = delegate
			{
				if (!DragonTemplateSettingsControl.Retain())
				{
					return;
				}
				// AfterSRPageShowed is invoked without a null check, so the derived form must set
				// it.
				AfterSRPageShowed();
			};
		}
		#endregion

		#region 書き戻し
		/// <summary>
		/// 共通のページの値をキャッシュに書き戻します。最初に失敗したところで false を返します
		/// </summary>
		protected virtual bool WriteBackAllOptions()
		{
			// The e-mail profile is written first, through the selection page, and only when one
			// was chosen.
			if (emailProfile != null && !profileSelectionControl.WriteBackOptions(emailProfile))
			{
				return false;
			}
			// FTP is written only if FTP is still the chosen method, so an FTP page that was
			// filled and then abandoned is left out.
			bool isFtpSelected = dictationMethodControl != null && dictationMethodControl.IsFtpSelected;
			List<MainControlBase> pages = new List<MainControlBase>()
			{
				isFtpSelected ? FtpControl : null,
				DragonProfileSettingsControl,
				DragonTemplateSettingsControl,
			};
			foreach (MainControlBase page in pages)
			{
				// Null pages are skipped. The first false stops the loop, and the later pages are
				// not written.
				if (page != null && page.WriteBackOptions() == false)
				{
					return false;
				}
			}
			return true;
		}
		#endregion

		#region 閉じる
		/// <summary>
		/// 閉じるときは確認し（完了やスキップ済みのときを除く）、オプションのキャッシュを捨てます
		/// </summary>
		protected virtual void WizardForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Confirmation is asked only for user-initiated closes while the flag is unset. Closes
			// from Windows shutdown or Application.Exit go through without asking.
			if (!isNotNeedConfirmationOfClose && e.CloseReason == CloseReason.UserClosing)
			{
				if (MessageBox.Show(this, Glossary.GetString(Glossary.ID.SETUP_WIZARD_CLOSE_CONFIRM), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					// Answering No cancels the close and keeps the cache, so the wizard continues
					// unchanged.
					e.Cancel = true;
					return;
				}
			}
			// Every close that is not cancelled deletes the cache, whether the wizard finished or
			// not.
			OptionManager.DeleteCache();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// Docked controls are laid out starting from the last one added. lblTitle takes the top,
		/// panelProgress sits below it, pnlButton takes the bottom, and pnlMain fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.panelProgress = new Panel();
			this.progressImage = new ProgressImage();
			this.pnlMain = new Panel();
			this.pnlButton = new Panel();
			this.btnSkip = new Button();
			this.btnBack = new Button();
			this.btnNext = new Button();
			this.btnCancel = new Button();
			this.panelProgress.SuspendLayout();
			this.pnlButton.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Padding = new Padding(16, 0, 0, 0);
			this.lblTitle.Size = new Size(643, 40);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// panelProgress
			// 
			this.panelProgress.Controls.Add(this.progressImage);
			this.panelProgress.Dock = DockStyle.Top;
			this.panelProgress.Name = "panelProgress";
			this.panelProgress.Size = new Size(643, 20);
			this.panelProgress.TabIndex = 1;
			// 
			// progressImage
			// 
			this.progressImage.Dock = DockStyle.Fill;
			this.progressImage.Name = "progressImage";
			this.progressImage.TabIndex = 0;
			// 
			// pnlMain
			// 
			this.pnlMain.Dock = DockStyle.Fill;
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.TabIndex = 2;
			// 
			// pnlButton
			// 
			this.pnlButton.Controls.Add(this.btnSkip);
			this.pnlButton.Controls.Add(this.btnBack);
			this.pnlButton.Controls.Add(this.btnNext);
			this.pnlButton.Controls.Add(this.btnCancel);
			this.pnlButton.Dock = DockStyle.Bottom;
			this.pnlButton.Name = "pnlButton";
			this.pnlButton.Size = new Size(643, 44);
			this.pnlButton.TabIndex = 3;
			// 
			// btnSkip
			// 
			this.btnSkip.Location = new Point(16, 10);
			this.btnSkip.Name = "btnSkip";
			this.btnSkip.Size = new Size(100, 25);
			this.btnSkip.TabIndex = 0;
			this.btnSkip.Click += new EventHandler(this.btnSkip_Click);
			// 
			// btnBack
			// 
			this.btnBack.Location = new Point(313, 10);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new Size(100, 25);
			this.btnBack.TabIndex = 1;
			this.btnBack.Click += new EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new Point(419, 10);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new Size(100, 25);
			this.btnNext.TabIndex = 2;
			this.btnNext.Click += new EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new Point(527, 10);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(100, 25);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// WizardForm
			// 
			this.ClientSize = new Size(643, 475);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.pnlButton);
			this.Controls.Add(this.panelProgress);
			this.Controls.Add(this.lblTitle);
			this.Name = "WizardForm";
			this.panelProgress.ResumeLayout(false);
			this.pnlButton.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
