/*
 * Builds the TM setup wizard from the base class's pages by assigning its page-transition
 * delegates instead of overriding the navigation. The method page leads to the template page when
 * IsDNSInstalled is set, and otherwise goes straight to the finished page. Each page control is
 * created once, on first show, and shares the wizard's CacheOptionManager. The finished page's
 * Next writes all options back, applies the cache and closes the wizard.
 */
using System;

using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// TM のセットアップウィザードです。送信方法（E-mail・FTP）のページ、Dragon があればテンプレートのページ、
	/// 完了のページの順に進み、完了でオプションに書き戻して適用します。
	/// </summary>
	public class WizardFormTm : WizardForm
	{
		public WizardFormTm(OptionManager optionManager, bool isStarting)
			: base(optionManager, isStarting)
		{
			// The count is three steps with the template page and two without; page 1 is the
			// dictation method page and page 2 is the FTP/e-mail page.
			this.MaxPageCount = this.IsDNSInstalled ? 3 : 2;
			this.progressImage.MaxNum = this.MaxPageCount;
			this.DictationMethodPageNum = 1;
			this.FtpEmailPageNum = 2;
			BeforeDictationMethodShowed = null;
			if (this.IsDNSInstalled)
			{
				AfterDictationMethodShowed = delegate { ShowDragonTemplateSettings(); };
			}
			else
			{
				AfterDictationMethodShowed = delegate { ShowFinished(); };
				// BeforeSRNextPageShowed is assigned only in this branch, and the finished page's
				// Back calls it.
				BeforeSRNextPageShowed = delegate { ShowDictationMethodSetting(); };
			}
			AfterSRPageShowed = delegate { ShowFinished(); };
			ShowDictationMethodSetting();
		}

		protected override void ShowFtpSetting()
		{
			if (this.FtpControl == null)
			{
				// Created only once, so values entered on the page survive going back and forth
				// between pages.
				this.FtpControl = new FtpControl();
				this.FtpControl.CacheOptionManager = CacheOptionManager;
				this.FtpControl.OptionFilled += new Action<bool>(EnablesNextButton);
				this.FtpControl.Initialize();
			}
			base.ShowFtpSetting();
		}

		protected override void ShowDragonTemplateSettings()
		{
			// Marks the template page as step 3 of the progress.
			DrawProgressImg(3);
			if (this.DragonTemplateSettingsControl == null)
			{
				this.DragonTemplateSettingsControl = new DragonTemplateSettingsControlDmTm();
				this.DragonTemplateSettingsControl.CacheOptionManager = CacheOptionManager;
				this.DragonTemplateSettingsControl.Initialize();
			}
			base.ShowDragonTemplateSettings();
			// TM には作者のページがないので、テンプレートのページから戻ると送信方法のページ
			BackAction = delegate { ShowDictationMethodSetting(); };
		}

		private void ShowFinished()
		{
			this.panelProgress.Visible = false;
			if (this.FinishedControl == null)
			{
				this.FinishedControl = new FinishedControlTm();
				this.FinishedControl.CacheOptionManager = CacheOptionManager;
				this.FinishedControl.Initialize();
			}
			SetMainPanel(this.FinishedControl);
			LabelTitleText = Glossary.GetString(Glossary.ID.SETUP_WIZARD_TITLE);
			SetFinishedButton();
			SkipAction = null;
			// Back runs BeforeSRNextPageShowed, which without templates returns to the method
			// page.
			BackAction = delegate { BeforeSRNextPageShowed(); };
			NextAction = delegate
			{
				// On any failure the wizard stays open; the close confirmation is turned off only
				// after the options have been applied.
				if (!this.FinishedControl.Retain() || WriteBackAllOptions() == false || OptionManager.ApplyCache() != Return.NoError)
				{
					return;
				}
				this.IsNotNeedConfirmationOfClose = true;
				this.Close();
			};
		}
	}
}
