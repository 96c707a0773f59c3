/*
 * Wizard page that asks whether the user agrees to provide feedback, shows a link to the privacy
 * policy, and stores the answer through the cached option manager. Initialize loads the stored
 * value into the two radio buttons while IsLoading is set, and AppliesSetting stays false until
 * Retain is called. WriteBackOptions reads the radio buttons and writes the value back on a
 * freshly read configuration object. Label and button texts come from Glossary at construction.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// プライバシーポリシーの表示するコントロールを持つクラス
	/// </summary>
	public class PrivacyPolicy : MainControlBase
	{
		/// <summary>
		/// InitializeComponentメソッドが必要とするデザイナ変数です。
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// プライバシー ポリシーのリンク
		/// </summary>
		private LinkLabel llblPrivacyPolicy;

		/// <summary>
		/// 説明ラベル
		/// </summary>
		private Label lblProvideFeedbackOverview;

		/// <summary>
		/// 詳細説明
		/// </summary>
		private Label lblProvideFeedbackDetail;

		/// <summary>
		/// はい ラジオボタン
		/// </summary>
		private RadioButton rbtProvideFeedbackYes;

		/// <summary>
		/// いいえ ラジオボタン
		/// </summary>
		private RadioButton rbtProvideFeedbackNo;

		/// <summary>
		/// プライバシーポリシー
		/// </summary>
		public PrivacyPolicy()
		{
			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();

			// リソース設定
			lblProvideFeedbackOverview.Text = Glossary.GetString(4592);
			// These Glossary texts overwrite the placeholder texts set in InitializeComponent,
			// which runs first, so only these texts are shown.
			lblProvideFeedbackDetail.Text = Glossary.GetString(4593);
			rbtProvideFeedbackYes.Text = Glossary.GetString(4594);
			rbtProvideFeedbackNo.Text = Glossary.GetString(4595);
			llblPrivacyPolicy.Text = Glossary.GetString(4596);
		}

		/// <summary>
		/// 初期化処理を行う。
		/// </summary>
		public override void Initialize()
		{
			// Okボタンを押すまでオプションへの書き戻しは行わないよう指定
			AppliesSetting = false;

			// IsLoading is true only for the span of LoadOptions, so the radio changes it makes
			// happen while the flag is set.
			IsLoading = true;
			LoadOptions();
			IsLoading = false;
		}

		/// <summary>
		/// 表示対象のオプション値を読み込む。
		/// </summary>
		protected override void LoadOptions()
		{
			// 全ページ共通項目
			OptionManagement.CfgMnProvideFeedback cfgMnProvideFeedback = GetCfgMnProvideFeedback();
			// If the setting cannot be read, the radio buttons keep their designer default, with
			// Yes checked.
			if (cfgMnProvideFeedback == null)
			{
				return;
			}

			// プライバシーポリシー提供に関する設定内容を反映する
			SetSelectedProvideFeedback(cfgMnProvideFeedback.uiProvideFeedbackEnabled);
		}

		/// <summary>
		/// 画面表示内容を適用する。
		/// </summary>
		/// <returns>設定が書き戻されたかどうか</returns>
		public override bool Retain()
		{
			// Retain always reports success; it only switches AppliesSetting on and leaves the
			// actual write to WriteBackOptions.
			AppliesSetting = true;
			// すべて問題ないのでtrueにする
			return true;
		}

		/// <summary>
		/// 現在選択されているプライバシー ポリシー提供の有無を取得する
		/// </summary>
		/// <returns>プライバシー ポリシー提供の有無</returns>
		protected OptionManagement.ProvideFeedBackValue GetSelectedProvideFeedback()
		{
			// Yes is tested first; if neither button is checked the page reports Unselected.
			if (rbtProvideFeedbackYes.Checked)
			{
				return OptionManagement.ProvideFeedBackValue.Enable;
			}
			else if (rbtProvideFeedbackNo.Checked)
			{
				return OptionManagement.ProvideFeedBackValue.Disable;
			}
			else
			{
				return OptionManagement.ProvideFeedBackValue.Unselected;
			}
		}

		/// <summary>
		/// プライバシー ポリシー提供有無の設定内容を反映する
		/// </summary>
		/// <param name="provideFeedback">プライバシー ポリシー提供の有無</param>
		protected void SetSelectedProvideFeedback(uint provideFeedback)
		{
			// Unselected is shown as Yes, so a never-answered setting loads as Yes and is saved as
			// Enable unless the user changes it; any other value leaves the buttons as they are.
			switch (provideFeedback)
			{
				case (uint)OptionManagement.ProvideFeedBackValue.Disable:
					rbtProvideFeedbackNo.Checked = true;
					break;

				case (uint)OptionManagement.ProvideFeedBackValue.Enable:
				case (uint)OptionManagement.ProvideFeedBackValue.Unselected:
					rbtProvideFeedbackYes.Checked = true;
					break;
			}
		}

		/// <summary>
		/// プライバシー ポリシー提供有無の設定内容を取得する
		/// </summary>
		/// <returns>プライバシー ポリシー提供有無の設定内容</returns>
		protected OptionManagement.CfgMnProvideFeedback GetCfgMnProvideFeedback()
		{
			OptionManagement.CfgMnProvideFeedback cfgMnProvideFeedback;
			// A non-success code and a null object are both treated as missing and logged, and
			// callers test the returned value for null.
			OptionManagement.Return emOptionResult = CacheOptionManager.GetCfgMnProvideFeedback(out cfgMnProvideFeedback);
			if (emOptionResult != OptionManagement.Return.NO_ERROR || cfgMnProvideFeedback == null)
			{
				WriteErrorLog(MethodBase.GetCurrentMethod(), "OptionManagerにManagement/ProvideFeedbackのXML情報がない", null);
				return null;
			}

			return cfgMnProvideFeedback;
		}

		/// <summary>
		/// 選択されている項目をオプション管理オブジェクトへ書き戻す。
		/// </summary>
		/// <returns>設定が書き戻されたかどうか</returns>
		public override bool WriteBackOptions()
		{
			// When the base write-back returns false, this page writes nothing and still returns
			// true.
			if (!base.WriteBackOptions())
			{
				return true;
			}

			// The setting is read again rather than kept from LoadOptions, and the change is made
			// on that object before it is passed to SetCfgMnProvideFeedback.
			OptionManagement.CfgMnProvideFeedback cfgMnProvideFeedback = GetCfgMnProvideFeedback();
			if (cfgMnProvideFeedback == null)
			{
				return false;
			}
			// The enum is cast to uint, the same form SetSelectedProvideFeedback switches on, so
			// the stored value round-trips on the next load.
			cfgMnProvideFeedback.uiProvideFeedbackEnabled = (uint)GetSelectedProvideFeedback();

			// 設定の書き戻し
			OptionManagement.Return emOptionResult = CacheOptionManager.SetCfgMnProvideFeedback(cfgMnProvideFeedback);
			if (emOptionResult != OptionManagement.Return.NO_ERROR)
			{
				string strMessage = string.Format("this.CacheOptionManager.SetCfgMnProvideFeedback = [{0}]",
					emOptionResult.ToString());
				WriteErrorLog(MethodBase.GetCurrentMethod(), strMessage, null);
				return false;
			}

			return true;
		}

		/// <summary>
		/// プライバシー ポリシーのリンクが押された際の処理
		/// </summary>
		/// <param name="sender">イベント発火元</param>
		/// <param name="e">引数情報</param>
		private void llblPrivacyPolicy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Failures while showing the policy are logged and swallowed, so a click never throws
			// out of the page.
			MethodBase mb = MethodInfo.GetCurrentMethod();
			try
			{
				Log.Output(Log.LogType.Info, mb, "PrivacyPolicy表示処理開始");
				// プライバシー ポリシーを共通ライブラリーで表示させる
				CommonMethods.ShowPrivacyPolicy();

			}
				// エラーでも処理を進める
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Error, mb, ex.Message, ex);
			}
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the child controls are disposed
			// through base.Dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrivacyPolicy));
			this.rbtProvideFeedbackNo = new System.Windows.Forms.RadioButton();
			this.llblPrivacyPolicy = new System.Windows.Forms.LinkLabel();
			this.rbtProvideFeedbackYes = new System.Windows.Forms.RadioButton();
			this.lblProvideFeedbackDetail = new System.Windows.Forms.Label();
			this.lblProvideFeedbackOverview = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// rbtProvideFeedbackNo
			// 
			this.rbtProvideFeedbackNo.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rbtProvideFeedbackNo.Location = new System.Drawing.Point(69, 188);
			this.rbtProvideFeedbackNo.Name = "rbtProvideFeedbackNo";
			this.rbtProvideFeedbackNo.Size = new System.Drawing.Size(503, 42);
			this.rbtProvideFeedbackNo.TabIndex = 1;
			this.rbtProvideFeedbackNo.Text = "No, I don’t want to provide feedback.\r\n2";
			this.rbtProvideFeedbackNo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rbtProvideFeedbackNo.UseVisualStyleBackColor = true;
			// 
			// llblPrivacyPolicy
			// 
			this.llblPrivacyPolicy.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.llblPrivacyPolicy.Location = new System.Drawing.Point(97, 224);
			this.llblPrivacyPolicy.Name = "llblPrivacyPolicy";
			this.llblPrivacyPolicy.Size = new System.Drawing.Size(503, 19);
			this.llblPrivacyPolicy.TabIndex = 2;
			this.llblPrivacyPolicy.TabStop = true;
			this.llblPrivacyPolicy.Text = "DORVETRO Privacy Policy";
			this.llblPrivacyPolicy.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.llblPrivacyPolicy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblPrivacyPolicy_LinkClicked);
			// 
			// rbtProvideFeedbackYes
			// 
			this.rbtProvideFeedbackYes.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rbtProvideFeedbackYes.Checked = true;
			this.rbtProvideFeedbackYes.Location = new System.Drawing.Point(69, 154);
			this.rbtProvideFeedbackYes.Name = "rbtProvideFeedbackYes";
			this.rbtProvideFeedbackYes.Size = new System.Drawing.Size(501, 37);
			this.rbtProvideFeedbackYes.TabIndex = 0;
			this.rbtProvideFeedbackYes.TabStop = true;
			this.rbtProvideFeedbackYes.Text = "Yes, I would like to provide feedback to help improve the application.\r\n2";
			this.rbtProvideFeedbackYes.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rbtProvideFeedbackYes.UseVisualStyleBackColor = true;
			// 
			// lblProvideFeedbackDetail
			// 
			this.lblProvideFeedbackDetail.Location = new System.Drawing.Point(32, 77);
			this.lblProvideFeedbackDetail.Name = "lblProvideFeedbackDetail";
			this.lblProvideFeedbackDetail.Size = new System.Drawing.Size(537, 78);
			this.lblProvideFeedbackDetail.TabIndex = 11;
			this.lblProvideFeedbackDetail.Text = resources.GetString("lblProvideFeedbackDetail.Text");
			// 
			// lblProvideFeedbackOverview
			// 
			this.lblProvideFeedbackOverview.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProvideFeedbackOverview.Location = new System.Drawing.Point(32, 48);
			this.lblProvideFeedbackOverview.Name = "lblProvideFeedbackOverview";
			this.lblProvideFeedbackOverview.Size = new System.Drawing.Size(539, 33);
			this.lblProvideFeedbackOverview.TabIndex = 10;
			this.lblProvideFeedbackOverview.Text = "Would you like to provide feedback on this application that will help us improve" +
    " the product?\r\n222222222222222222222222222222222222222222";
			// 
			// PrivacyPolicy
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.llblPrivacyPolicy);
			this.Controls.Add(this.rbtProvideFeedbackNo);
			this.Controls.Add(this.rbtProvideFeedbackYes);
			this.Controls.Add(this.lblProvideFeedbackDetail);
			this.Controls.Add(this.lblProvideFeedbackOverview);
			this.Name = "PrivacyPolicy";
			this.Size = new System.Drawing.Size(643, 371);
			this.ResumeLayout(false);

		}

		#endregion

	}
}
