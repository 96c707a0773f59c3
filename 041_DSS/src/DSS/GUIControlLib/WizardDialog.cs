/*
 * Hosts a chain of wizard pages inside the `_userPage` area and moves between them with the Back
 * and Next buttons. Next copies the current page's user parameter, asks the page to create or
 * reuse its next page, and hands that page the parameter, the shared page list and a back link.
 * Back follows the back link. Both show the target page and hide the current one. The Next caption
 * switches to a close label on pages without a next page, where Next closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	public partial class WizardDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// The same list instance is handed to every page through `PageList`.
		/// </summary>
		private List<WizardPageBase> _lstPage;
		private WizardPageBase _clsCurrentPage;

		/// <summary>
		/// Replaced by the current page's `UserParameter` on each Next click, so after closing with
		/// OK it holds the last page's value.
		/// </summary>
		private object _objUserParameter;

		public object UserParameter
		{
			get{return _objUserParameter;}
		}

		private void InitializeUserCompoent()
		{
			// Runs after `InitializeComponent`, so these captions replace the designer's
			// placeholder texts.
			_btnBack.Text = Glossary.GetString(GlossaryCode.copyJobDataSettingsDialogBackText);
			_btnNext.Text = Glossary.GetString(GlossaryCode.copySearchDlgNextBtn);
			_btnCancel.Text = Glossary.GetString(GlossaryCode.Cancel);
		}

		public WizardDialog(WizardPageBase wizTopPage, object objUserParameter)
		{
			//
			// Web フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

            this.InitializeUserCompoent();

			this._lstPage = new List<WizardPageBase>();

			this._objUserParameter = objUserParameter;

			wizTopPage.UserParameter = objUserParameter;
			wizTopPage.PageList = this._lstPage;

			wizTopPage.Location = new Point(0,0);
			wizTopPage.Dock = DockStyle.Fill;
			
			wizTopPage.Show();

			this._userPage.Controls.Add(wizTopPage);

			// The top page has no previous page, so Back keeps the disabled state set in the
			// designer.
			this._clsCurrentPage = wizTopPage;
		}

		private void _pnlControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Point clsStart = new Point(3, 0);
			// Draws a 2-pixel silver separator along the panel's top edge, inset 3 pixels on each
			// side.
			Point clsEnd = new Point(this._pnlControl.Right - 3, 0);

			Pen clsLinePen = new Pen(Color.Silver, 2);

			e.Graphics.DrawLine(clsLinePen, clsStart, clsEnd);
			
			clsLinePen.Dispose();
		}

		private void _btnBack_Click(object sender, System.EventArgs e)
		{
			WizardPageBase clsPrevPage = this._clsCurrentPage.PrevoiusPage;

			// 戻るべきページが無ければ通らないと思われる・・・
			if ( clsPrevPage == null )
			{
				Log.Output(Log.LogType.Info, "WizardDialog", "_btnBack_Click", "一つ前のページが存在しない");
				return;
			}

			clsPrevPage.Show();

			this._clsCurrentPage.Hide();

			this._clsCurrentPage = clsPrevPage;

			// Back is disabled again once the first page is reached.
			if ( clsPrevPage.PrevoiusPage == null )
			{
				this._btnBack.Enabled = false;
			}

			// Restores the Next caption in case the page just left showed the close caption.
			if ( clsPrevPage.IsNextPage() )
			{
				this._btnNext.Text = Glossary.GetString(GlossaryCode.copySearchDlgNextBtn);
			}
		}

		private void _btnNext_Click(object sender, System.EventArgs e)
		{
			//  次ページ生成のためユーザパラメータを更新しておく
			this._objUserParameter = this._clsCurrentPage.UserParameter;

			if ( !this._clsCurrentPage.IsNextPage() )
			{
				// 最後のページなら処理を終了して戻る
				Log.Output(Log.LogType.Info, "WizardDialog", "_btnNext_Click", "次のページが存在しない");

				this.DialogResult = DialogResult.OK;
				this.Close();
				return;
			}
			else if ( this._clsCurrentPage.CreateNextPage() )   // 次ページ生成メソッド呼出し、ページ生成成功
			{
				// Only a freshly created page gets this handler; when `CreateNextPage` returns
				// false, the page already held in `NextPage` is reused.
				this._clsCurrentPage.NextPage.ChangedNextPage += new WizardPageBase.NextPageChangedEventHandler(ChangedNextPage);
			}

			WizardPageBase clsNextPage = this._clsCurrentPage.NextPage;

			clsNextPage.UserParameter = this._objUserParameter;

			// This back link is what the Back button follows.
			clsNextPage.PrevoiusPage = this._clsCurrentPage;

			clsNextPage.PageList = this._lstPage;

			clsNextPage.Location = new Point(0,0);
			clsNextPage.Dock = DockStyle.Fill;

			clsNextPage.Show();

			this._userPage.Controls.Add(clsNextPage);

			this._clsCurrentPage.Hide();

			this._clsCurrentPage = clsNextPage;

			this._btnBack.Enabled = true;
			
			if ( !clsNextPage.IsNextPage() )
			{
				this._btnNext.Text = Glossary.GetString(GlossaryCode.JobEditDialogEdClose);
			}
		}

		private void ChangedNextPage()
		{
			// Uses the current page rather than the event's sender to decide the caption.
			this._btnNext.Text = this._clsCurrentPage.IsNextPage() ? Glossary.GetString(GlossaryCode.copySearchDlgNextBtn) : Glossary.GetString(GlossaryCode.JobEditDialogEdClose);
		}
	}
}
