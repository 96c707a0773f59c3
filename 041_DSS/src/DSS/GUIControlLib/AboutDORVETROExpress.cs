using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

using DSS;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Express版のAboutダイアログボックス
    /// </summary>
    public partial class AboutDORVETROExpress : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="isTrialLicense">Trialライセンスかどうか</param>
        /// <param name="remainingDays">Trial使用可能な残り日数</param>
        public AboutDORVETROExpress(bool isTrialLicense, int remainingDays)
        {
            // This must run first: every assignment below writes into controls it creates,
            // replacing the designer placeholder text such as "warning" and "Module".
            InitializeComponent();

            // 共通メッセージ取得
            this.lblLegalNotice.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.LEGAL_NOTICE);
            this.lblTrademarks.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.TRADEMARKS);
            this.lblThirdPartySoftware.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.THIRD_PARTY_SOFTWARE);

            // The same localized separator goes after the user ID, company name, license key and
            // warning captions, so all of them end in one consistent form.
            string postfix = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.COLON);
            // ユーザー情報取得
            string userInfo = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.USER_ID) + postfix;
            // Each entry is built as caption, separator, value and a newline, so licenseLabel ends
            // up with three lines: user ID, company name and license key. The last line has no
            // trailing newline.
            userInfo += AppEnvironment.GetRegisterName() + Environment.NewLine;
            userInfo += GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.COMPANY_NAME) + postfix;
            string companyName = AppEnvironment.GetCompanyName();
            userInfo += companyName + Environment.NewLine;

            // ライセンスキー情報取得
            userInfo += GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.LICENSE_KEY) + postfix;

            // For a trial, the glossary text is used as a format pattern with remainingDays as
            // argument {0}. With 12 days left, 12 is inserted wherever the pattern places {0}.
            // Otherwise the stored key is appended as is.
            if (isTrialLicense)
            {
                userInfo += string.Format(GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.EXPRESS_TRIAL_LICENSE_INFO), remainingDays);
            }
            else
            {
                string licenseKey = AppEnvironment.GetLicenseKey();
                userInfo += licenseKey;
            }

            // Copyright情報取得
            Assembly assm = Assembly.GetEntryAssembly();

            string copyright = "-";
            object[] objCopyright = assm.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
            if (objCopyright != null && 0 < objCopyright.Length)
            {
                copyright = ((System.Reflection.AssemblyCopyrightAttribute)objCopyright[0]).Copyright;
            }

            this.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.ABOUT_DORVETRO);
            this.moduleLabel.Text = "DORVETRO Express";
            // Adds a bracketed suffix only for the two remote modes, giving e.g. "DORVETRO Express(" +
            // the remote text + ")". Any other session mode shows the bare name.
            if (WorkflowLib.RemoteSession.Session == WorkflowLib.RemoteMode.remotely)
            {
                this.moduleLabel.Text += '(';
                this.moduleLabel.Text += GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.REMOTE_REC);
                this.moduleLabel.Text += ')';
            }
            else if (WorkflowLib.RemoteSession.Session == WorkflowLib.RemoteMode.playback)
            {
                this.moduleLabel.Text += '(';
                this.moduleLabel.Text += GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.REMOTE_PLAYBACK);
                this.moduleLabel.Text += ')';
            }

            // The version text is the glossary caption, one space, and the product version
            // reported by Application.
            string strVersion = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.VERSION)
                + " " + System.Windows.Forms.Application.ProductVersion;

            // パッチ情報の表示
            DSS.DSSLogger.Diagnosis.PatchInformation pInformation
                = new DSS.DSSLogger.Diagnosis.PatchInformation();

            int type = 0;
            // The patch text is appended after one more space only when it is non-empty. Without
            // patch information the label shows just the caption and the version.
            string patchInfo = pInformation.GetPatchInformationString(out type);
            if (!string.IsNullOrEmpty(patchInfo))
            {
                strVersion += " " + patchInfo;
            }

            this.versionLabel.Text = strVersion;
            this.copyrightLabel.Text = copyright;

            this.messageLabel.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.LICENSE_MESSAGE);
            this.licenseLabel.Text = userInfo;
            this.warningLabel.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.WARNING) + postfix;
            this.warningMesLabel.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.COMMON_WARNING_MESSAGE);
            this.OKButton.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.OK);
            // The icon is looked up by image name through the resource accessor and shown in the
            // 32×32 picture box.
            this.modulePictureBox.Image = GUIResourceLib.Accessor.GetImage(GUIResourceLib.ImageNames.EXPRESS_APPICON_REC_32);
        }

        /// <summary>
        /// Logs the start, then asks CommonMethods to show the trademark notice with a null owner.
        /// Any exception is logged at Error level and swallowed, so the About dialog stays open.
        /// </summary>
        private void lblTrademarks_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            try
            {
                Log.Output(Log.LogType.Info, method, "Trademarks情報表示処理開始");

                CommonMethods.ShowTrademarks(null);
            }
            catch (Exception excep)
            {
                Log.Output(Log.LogType.Error, method, excep.Message, excep);
            }
        }

        /// <summary>
        /// Works like the trademark handler but opens the third-party software notice. Failures are
        /// logged and swallowed in the same way.
        /// </summary>
        private void lblThirdPartySoftware_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MethodBase method = MethodBase.GetCurrentMethod();

            try
            {
                Log.Output(Log.LogType.Info, method, "Third Party Software情報表示処理開始");

                CommonMethods.ShowThirdPartySoftware(null);
            }
            catch (Exception excep)
            {
                Log.Output(Log.LogType.Error, method, excep.Message, excep);
            }
        }
    }
}
