/*
 * A user control for the logging page of the options dialog. It edits two settings on a ConfigBase
 * that the parent dialog passes in and shares: whether the download log is written, and its root
 * folder. Every user edit goes straight into that config object and enables the parent's apply
 * button. The isInitializingNow flag stops loading values into the controls, in the constructor or
 * ReConfig, from being counted as a user change. The location label, text box and browse button
 * are enabled only while the log checkbox is checked.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// オプション設定ダイアログのロギングユーザーコントロール
    /// </summary>
    public partial class LoggingControl : UserControl
    {
        /// <summary>
        /// 初期化中か
        /// </summary>
        private bool isInitializingNow = true;

        /// <summary>
        /// コンフィグファイル
        /// </summary>
        private ConfigBase configXml;

        /// <summary>
        /// 適用ボタン
        /// </summary>
        private Button applyButton;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoggingControl(ConfigBase configXml, Button applyButton)
        {
            // 保管したパラメータを初期化対象へ
            this.configXml = configXml; 

            // The apply button belongs to the parent dialog; this control only enables it and
            // never disables it.
            this.applyButton = applyButton;

            // InitializeComponent must run before the texts are set and before Initialize, because
            // both use the controls it creates.
            InitializeComponent();

            // テキストの初期化
            this.downloadLogGroupBox.Text = Glossary.GetStringWithTrimAmpersand((int)Strings.S3001_ダウンロードログ);
            this.downloadLogCheckBox.Text = Glossary.GetString((int)Strings.S4301_ダウンロードログの出力を行う);
            this.locationLabel.Text = Glossary.GetString(new int[] { (int)Strings.S4302_場所, (int)Strings.S1010_コロン });
            this.referenceButton.Text = Glossary.GetString((int)Strings.S3103_参照);

            //初期化が終わった後で設定を反映させるように
            this.Initialize();
            // This is called explicitly because CheckedChanged fires only when the value changes.
            // If the config says false and the checkbox is already unchecked, no event fires, and
            // without this call the sub-controls would keep their designer default of enabled.
            this.ChangeDownloadLogSubControlEnabled();
            // From here on, checkbox changes come from the user and will enable the apply button.
            this.isInitializingNow = false;
        }

        /// <summary>
        /// 設定を読み直す
        /// </summary>
        public void ReConfig(ConfigBase config)
        {
            // Replacing the config means later edits go to the new object; the old one is no
            // longer written.
            this.configXml = config;
            // The flag is raised again so that reloading the checkbox does not enable the apply
            // button.
            this.isInitializingNow = true;
            this.Initialize();
            this.ChangeDownloadLogSubControlEnabled();
            this.isInitializingNow = false;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // ダウンロードログ出力チェックボックスに値を設定する
            this.downloadLogCheckBox.Checked = this.configXml.OutputsDownloadLog;

            // ダウンロードログのパスを設定する
            this.locationTextBox.Text = this.configXml.DownloadLogRootPath;
        }

        /// <summary>
        /// ダウンロードログのサブコントロールの有効状態を切り替える
        /// </summary>
        private void ChangeDownloadLogSubControlEnabled()
        {
            // All three sub-controls follow the checkbox, so the path can only be changed while
            // logging is switched on.
            this.locationLabel.Enabled = this.downloadLogCheckBox.Checked;
            this.locationTextBox.Enabled = this.downloadLogCheckBox.Checked;
            this.referenceButton.Enabled = this.downloadLogCheckBox.Checked;
        }

        /// <summary>
        /// ダウンロードログのチェック状態変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadLogCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The config is written even during initialization; at that point it receives the
                // same value it just supplied.
                this.configXml.OutputsDownloadLog = this.downloadLogCheckBox.Checked;

                this.ChangeDownloadLogSubControlEnabled();

                // Only a change made after initialization counts as a pending change.
                if (!this.isInitializingNow)
                {
                    this.applyButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Failures are shown in a message box instead of escaping the event handler.
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// ダウンロードログの参照ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void referenceButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the folder dialog whether it was confirmed, cancelled
                // or threw.
                using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
                {
                    // The browser opens at the currently configured folder.
                    folderBrowserDialog.SelectedPath = this.locationTextBox.Text;

                    // If the dialog is cancelled, the text box, config and apply button are all
                    // left as they were.
                    if(folderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        string selectedPath = folderBrowserDialog.SelectedPath;

                        // A network path is rejected before anything is stored.
                        bool isNetwork = FolderAccessChecker.GetInstance().IsNetwork(selectedPath);
                        if(isNetwork == true)
                        {
                            //ネットワークフォルダーを選んだらエラー
                            MessageBox.ShowError(Glossary.GetString((int)MessageSID.M80029_ファイルを保管するフォルダーを選択してください));
                            // Returning here leaves the previous path in both the text box and the
                            // config.
                            return;
                        }

                        // The text box and the config are updated together so the display matches
                        // what Save will write.
                        this.locationTextBox.Text = selectedPath;

                        this.configXml.DownloadLogRootPath = selectedPath;

                        // A new folder counts as a pending change even if it is the same as the
                        // old one.
                        this.applyButton.Enabled = true;
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }
    }
}
