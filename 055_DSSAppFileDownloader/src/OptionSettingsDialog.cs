/*
 * The options dialog. A category tree on the left selects which settings page appears in the panel
 * on the right. There are four pages (general, download, advanced download and logging), and they
 * share one ConfigXml instance and the dialog's apply button. Pages write edits into that shared
 * config, and OK or Apply persists it with Save. After saving, Apply builds a fresh config and
 * fresh pages and shows the selected page again. F1 and the title-bar help button both open a help
 * topic chosen by comparing the selected node's full path with the localized category names.
 */
using System;
using System.Windows.Forms;
using DSS.Com;
using DSS.App.License;
using DSS.App.FileDownloader.Properties;
using System.Reflection;
using System.ComponentModel;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// オプション設定ダイアログ
    /// </summary>
    public partial class OptionSettingsDialog : Form
    {
        /// <summary>
        /// Each value is stored as a tree node's Tag, which decides the page shown. Its ToString
        /// name is also the image-list key, so the names used in InitializeCategoryTreeImageList
        /// and InitializeTreeView must stay the same.
        /// </summary>
        public enum SubCategoryType
        {
            General = 0,
            Download = 1,
            AdvancedDownload = 2,
            Logging = 3,
        }

        /// <summary>
        /// コンフィグ
        /// </summary>
        private ConfigXml configXml;

        /// <summary>
        /// 全般カテゴリーコントロール
        /// </summary>
        private GeneralControl generalControl;

        /// <summary>
        /// ダウンロードカテゴリーコントロール
        /// </summary>
        private DownloadControl downloadControl;

        /// <summary>
        /// アドバンスドカテゴリーコントロール
        /// </summary>
        private AdvancedDownloadControl advancedDownloadControl;

        /// <summary>
        /// ロギングカテゴリーコントロール
        /// </summary>
        private LoggingControl loggingControl;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OptionSettingsDialog()
        {
            // The image list is created here, so images can be added to it only after this call.
            InitializeComponent();

            // Images are registered before the tree is built, so the node image keys set in
            // InitializeTreeView find their icons.
            InitializeCategoryTreeImageList();

            // テキスト・アイコンの初期化
            this.Text = Glossary.GetStringWithTrimAmpersand((int)Strings.S3701_オプション);
            // The dialog uses the application icon from the project resources.
            Icon = Resources.Icon_FD;
            this.okButton.Text = Glossary.GetString((int)Strings.S1001_OK_CAPS);
            this.cancelButton.Text = Glossary.GetString((int)Strings.S1002_キャンセル);
            this.applyButton.Text = Glossary.GetString((int)Strings.S1003_適用);

            // The tree is built first; Initialize then creates the config and the pages that the
            // AfterSelect handler puts in the panel.
            this.InitializeTreeView();
            this.Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // Configの作成
            this.configXml= new ConfigXml(true);

            // Applyボタンの初期状態の設定
            this.applyButton.Enabled = false;

            // 各カテゴリー設定ユーザーコントロールの作成
            this.generalControl = new GeneralControl(configXml, applyButton);
            // Every page receives the same configXml instance, so one Save writes the edits made
            // on all pages.
            this.downloadControl = new DownloadControl(configXml, applyButton);
            this.advancedDownloadControl = new AdvancedDownloadControl(configXml, applyButton);
            // Calling this again, as Apply does, replaces all four page fields with new controls
            // bound to a new config.
            this.loggingControl = new LoggingControl(configXml, applyButton);
        }

        /// <summary>
        /// ツリービューを初期化する
        /// </summary>
        private void InitializeTreeView()
        {
            // TreeViewに項目を作成する
            this.categoryTreeView.Nodes.Clear();

            // 親カテゴリのノード作成
            TreeNode parentNode = this.categoryTreeView.Nodes.Add(Glossary.GetStringWithTrimAmpersand((int)Strings.S3701_オプション));
            // The top node also carries General, so selecting it shows the general page.
            parentNode.Tag = SubCategoryType.General;
            // The top node's image key is the localized string itself, which matches the key used
            // when its image was added.
            parentNode.ImageKey = Glossary.GetStringWithTrimAmpersand((int)Strings.S3701_オプション);
            parentNode.SelectedImageKey = Glossary.GetStringWithTrimAmpersand((int)Strings.S3701_オプション);

            // 子カテゴリのノード作成: 全般
            parentNode.Nodes.Add(Glossary.GetString((int)Strings.S3702_全般));
            // LastNode is the child just added, so each block sets the tag and images of its own
            // node.
            parentNode.LastNode.Tag = SubCategoryType.General;
            parentNode.LastNode.ImageKey = SubCategoryType.General.ToString();
            parentNode.LastNode.SelectedImageKey = SubCategoryType.General.ToString();

            // 子カテゴリーのノード作成
            parentNode.Nodes.Add(Glossary.GetString((int)Strings.S3703_ダウンロード));
            // The Download child is tagged so selecting it shows the download page.
            parentNode.LastNode.Tag = SubCategoryType.Download;
            parentNode.LastNode.ImageKey = SubCategoryType.Download.ToString();
            parentNode.LastNode.SelectedImageKey = SubCategoryType.Download.ToString();

            // 子カテゴリーのノード作成
            parentNode.Nodes.Add(Glossary.GetString((int)Strings.S3704_高度なダウンロード));
            // The AdvancedDownload child is tagged so selecting it shows the advanced download
            // page.
            parentNode.LastNode.Tag = SubCategoryType.AdvancedDownload;
            parentNode.LastNode.ImageKey = SubCategoryType.AdvancedDownload.ToString();
            parentNode.LastNode.SelectedImageKey = SubCategoryType.AdvancedDownload.ToString();

            // 子カテゴリーのノード作成
            parentNode.Nodes.Add(Glossary.GetString((int)Strings.S3705_ロギング));
            // The Logging child is tagged so selecting it shows the logging page.
            parentNode.LastNode.Tag = SubCategoryType.Logging;
            parentNode.LastNode.ImageKey = SubCategoryType.Logging.ToString();
            parentNode.LastNode.SelectedImageKey = SubCategoryType.Logging.ToString();

            // 子カテゴリーツリーを展開する
            this.categoryTreeView.ExpandAll();

            // Defaultで選択する子カテゴリのノード設定
            this.categoryTreeView.SelectedNode = parentNode.FirstNode;

        }

        /// <summary>
        /// カテゴリーツリーのイメージリスト初期化
        /// </summary>
        private void InitializeCategoryTreeImageList()
        {
            // アイコン画像の追加
            this.categoryTreeImageList.Images.Add(Glossary.GetStringWithTrimAmpersand((int)Strings.S3701_オプション), Resources.DM_TM_Icon_WorkflowSettings_22);
            this.categoryTreeImageList.Images.Add(SubCategoryType.General.ToString(), Resources.DM_TM_Icon_General_22);
            this.categoryTreeImageList.Images.Add(SubCategoryType.Download.ToString(), Resources.DM_TM_Icon_Download_22);
            this.categoryTreeImageList.Images.Add(SubCategoryType.AdvancedDownload.ToString(), Resources.DM_TM_Icon_AudioClass_22);
            this.categoryTreeImageList.Images.Add(SubCategoryType.Logging.ToString(), Resources.LoggingOn);
        }

        /// <summary>
        /// ヘルプのハンドル
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // ヘルプの表示
            if (keyData.Equals(Keys.F1))
            {
                // Help is shown, but the key is still passed on below, so normal dialog key
                // handling continues.
                ShowHelp();
            }                       

            // The base class handles all other keys, including Escape for the cancel button.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// ヘルプ表示
        /// </summary>
        private void ShowHelp()
        {
            // ヘルプトピック宣言
            HelpAccesser.HelpTopic topic = HelpAccesser.HelpTopic.COMMON;

            // 表示しているカテゴリ
            TreeNode curNode = this.categoryTreeView.SelectedNode;

            // Nodeがnullの場合（通常はここに来ることはない）
            if (curNode == null)
            {
                // 汎用ヘルプを表示
                HelpAccesser.Show(topic);
                // With no selected node, the common topic is shown and no path is compared.
                return;
            }

            // 比較用パス文字列の作成
            string categoryFullPath = Glossary.GetStringWithTrimAmpersand((int)Strings.S3701_オプション);   // オプション
            // FullPath joins node texts with the TreeView path separator, which is a backslash by
            // default. Each comparison path is built from the same Glossary calls that named the
            // nodes. For example, a root "Options" and a child "General" give "Options\General".
            string generalFullPath = categoryFullPath + "\\" + Glossary.GetString((int)Strings.S3702_全般); // ├[全般]
            string downloadFullPath = categoryFullPath + "\\" + Glossary.GetString((int)Strings.S3703_ダウンロード); // ├[ダウンロード]
            string advancedDownloadFullPath = categoryFullPath + "\\" + Glossary.GetString((int)Strings.S3704_高度なダウンロード); // ├[高度なダウンロード]
            string loggingFullPath = categoryFullPath + "\\" + Glossary.GetString((int)Strings.S3705_ロギング); // └[ロギング]

            // The path reflects the node texts, not their tags, so renaming a node in
            // InitializeTreeView without changing the matching string here would fall through to
            // the common topic.
            string curNodePath = curNode.FullPath;

            // 表示しているカテゴリがツリートップ
            if (curNodePath.Equals(categoryFullPath))
            {
                // The top node gets its own topic, even though it shows the general page.
                topic = HelpAccesser.HelpTopic.FD_OPT_TOP;
            }
            // ├[全般]
            else if (curNodePath.Equals(generalFullPath))
            {
                // The general child maps to the general topic.
                topic = HelpAccesser.HelpTopic.FD_OPT_GENERAL;
            }
            // ├[ダウンロード]
            else if (curNodePath.Equals(downloadFullPath))
            {
                // The download child maps to the download topic.
                topic = HelpAccesser.HelpTopic.FD_OPT_DOWNLOAD;
            }
            // ├[高度なダウンロード]
            else if (curNodePath.Equals(advancedDownloadFullPath))
            {
                // The advanced download child maps to the advanced download topic.
                topic = HelpAccesser.HelpTopic.FD_OPT_ADV_DOWNLOAD;
            }
            // └[ロギング]
            else if (curNodePath.Equals(loggingFullPath))
            {
                // If no path matches, topic keeps its common default.
                topic = HelpAccesser.HelpTopic.FD_OPT_LOGGING;
            }

            // ヘルプの表示
            HelpAccesser.Show(topic);
        }

        /// <summary>
        /// カテゴリーコントロールの表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void folderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // A null node is ignored, and the current page stays in the panel.
                if(e.Node == null)
                {
                    return;
                }

                // ノードのTagによって表示するコントロールを出しわける。
                if ((SubCategoryType)e.Node.Tag == SubCategoryType.General)
                {
                    //全般
                    subCategoryPanel.Controls.Clear();
                    // The panel is cleared before each Add, so it holds only one page at a time.
                    subCategoryPanel.Controls.Add(generalControl);
                }
                else if ((SubCategoryType)e.Node.Tag == SubCategoryType.Download)
                {
                    //ダウンロード
                    subCategoryPanel.Controls.Clear();
                    // The download page replaces whatever page was shown before.
                    subCategoryPanel.Controls.Add(downloadControl);
                }
                else if ((SubCategoryType)e.Node.Tag == SubCategoryType.AdvancedDownload)
                {
                    //高度なダウンロード
                    subCategoryPanel.Controls.Clear();
                    // The advanced download page replaces whatever page was shown before.
                    subCategoryPanel.Controls.Add(advancedDownloadControl);
                }
                else if ((SubCategoryType)e.Node.Tag == SubCategoryType.Logging)
                {
                    //ロギング
                    subCategoryPanel.Controls.Clear();
                    // The logging page replaces whatever page was shown before.
                    subCategoryPanel.Controls.Add(loggingControl);
                }
                else
                {
                    // A tag outside the four enum values is only logged, and the panel is left
                    // unchanged.
                    DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "e.Node.Tag=[{0}]", e.Node.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                // Errors while swapping pages are reported in a message box instead of escaping
                // the handler.
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// OKボタン押下時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Clicking OK always saves, even if nothing was edited.
            try
            {
                // 以前と異なるか(保存の必要性があるか)にかかわらずSaveしておく
                configXml.Save();

                // ダイアログ閉じる
                this.Close();
            }
            catch (Exception ex)
            {
                // A save failure is reported, and the dialog stays open.
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
                // okButton has DialogResult.OK, which would close the modal dialog after this
                // handler. Resetting it to None cancels that close so the user can retry or
                // cancel.
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Applyボタン押下時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void applyButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Save comes first, because Initialize below replaces configXml with a new
                // instance.
                configXml.Save();

                // This rebuilds the config and all four pages and disables the apply button again
                // until the next edit.
                this.Initialize();

                // 作り直したカテゴリーコントロールを表示し直す
                TreeNode selectedNode = this.categoryTreeView.SelectedNode;
                // The selection has not changed, so AfterSelect will not fire by itself. The
                // handler is called directly to put the newly created page in the panel.
                if (selectedNode != null)
                {
                    this.folderTreeView_AfterSelect(this.categoryTreeView, new TreeViewEventArgs(selectedNode));
                }
            }
            catch(Exception ex)
            {
                // If the save fails, the pages are not rebuilt and the apply button stays enabled.
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// ヘルプボタン押下時の処理
        /// </summary>
        private void FolderSettingsDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling the event stops the form from entering its default context-help mode and
            // shows the topic help instead.
            try
            {
                // 強制的にヘルプ表示を行なうため
                e.Cancel = true;

                // ヘルプの表示
                ShowHelp();
            }
            catch (Exception ex)
            {
                // メッセージの表示
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

    }
}
