/*
 * Edits the advanced-download part of a SettingsFile. A master check box enables the feature. A
 * list view mirrors AdvancedDownloadRuleDataList row for row as AuthorID, WorktypeID and
 * Destination. Add, modify, remove and move buttons call the matching SettingsFile method with the
 * selected row index. After each change, Initialize rebuilds the list from the settings, and
 * SelectRoutingRule restores a selection. A separate check box and text box hold a UNC folder
 * path. All changes go straight into settingsFile, and most handlers swallow exceptions.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Settings;
using Minoza.Audio.WCSCore.Util;
using Minoza.Audio.Resource.GUIResource;
using System.Reflection;

namespace WCSSettingTool
{
    /// <summary>
    /// ユーザコントロール
    /// </summary>
    public class AdvancedDownloadControl : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="settingsFile">settingsファイルの情報</param>
        public AdvancedDownloadControl(ref SettingsFile settingsFile)
        {
            // This is assigned before Initialize runs because setting the check boxes there can
            // fire their CheckedChanged handlers, which write to settingsFile.
            this.settingsFile = settingsFile;
            InitializeComponent();

            moveUpButton.Image = Minoza.Audio.Resource.GUIResource.Properties.Resources.MM_WindingUpArrow;
            moveDownButton.Image = Minoza.Audio.Resource.GUIResource.Properties.Resources.MM_WindingDownArrow;

            // Initialize must run first, because the enable logic reads the check box states it
            // loads. The explicit call covers the case where loading did not change Checked and so
            // fired no handler.
            this.Initialize();
            this.ChangeAdvancedDownloadSubControlEnabled();
        }

        /// <summary>
        /// 各Form上に表示するデータをセットします。
        /// </summary>
        public void SetStringData()
        {
            // The constructor does not call this method, so the labels keep their designer text
            // until the owner calls it.
            advancedDownloadGroupBox.Text = Glossary.GetString(StringGlossary.STR_180002);
            advancedDownloadInfoLabel.Text = Glossary.GetString(StringGlossary.STR_190005);
            advancedDownloadCheckBox.Text = Glossary.GetString(StringGlossary.STR_190006);
            authorIDColumnHeader.Text = Glossary.GetString(StringGlossary.STR_190007);
            worktypeIDColumnHeader.Text = Glossary.GetString(StringGlossary.STR_190008);
            destinationColumnHeader.Text = Glossary.GetString(StringGlossary.STR_190009);
            modifyButton.Text = Glossary.GetString(StringGlossary.STR_190010);
            addButton.Text = Glossary.GetString(StringGlossary.STR_190011);
            removeButton.Text = Glossary.GetString(StringGlossary.STR_190012);
            outsideRuleSekectFoldercheckBox.Text = Glossary.GetString(StringGlossary.STR_190013);
            pathLabel.Text = Glossary.GetString(StringGlossary.STR_180014);  
            referenceButton.Text = Glossary.GetString(StringGlossary.STR_180022);
        }

        /// <summary>
        /// コンポーネントを初期化
        /// </summary>
        private void Initialize()
        {
            // Rebuilds the whole list from the settings. If an exception occurs, the list is left
            // partly filled without notice.
            try
            {
                this.advancedDownloadCheckBox.Checked = this.settingsFile.EnableAdvancedDownload;
                this.outsideRuleSekectFoldercheckBox.Checked = this.settingsFile.EnableAdvancedDownloadSelectPath;
                this.specificFolderPathTextBox.Text = this.settingsFile.AdvancedDownloadSelectPath;

                // Clearing first prevents duplicate rows on rebuild. It also keeps row index equal
                // to the index in AdvancedDownloadRuleDataList, which every button handler relies
                // on.
                this.routingRuleListView.Items.Clear();
                for (int i = 0; i < this.settingsFile.AdvancedDownloadRuleDataList.Count; i++)
                {
                    string[] columnValue = { this.settingsFile.AdvancedDownloadRuleDataList[i].AuthorID
                                            , this.settingsFile.AdvancedDownloadRuleDataList[i].WorktypeID
                                            , this.settingsFile.AdvancedDownloadRuleDataList[i].Destination};

                    this.routingRuleListView.Items.Add(new ListViewItem(columnValue));
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// アカウント情報設定画面の各ComboBoxを「詳細ダウンロード」の設定状態に合わせて設定をする
        /// </summary>
        private void ChangeAdvancedDownloadSubControlEnabled()
        {
            // The rule list, the Add button and the second check box follow only the master check
            // box. The path widgets need both boxes checked. For example, with master checked and
            // the second box unchecked, the list is usable but the path text box is disabled.
            this.routingRuleListView.Enabled = this.advancedDownloadCheckBox.Checked;
            this.addButton.Enabled = this.advancedDownloadCheckBox.Checked;

            this.outsideRuleSekectFoldercheckBox.Enabled = this.advancedDownloadCheckBox.Checked;
            this.pathLabel.Enabled = this.advancedDownloadCheckBox.Checked&outsideRuleSekectFoldercheckBox.Checked;
            this.specificFolderPathTextBox.Enabled = this.advancedDownloadCheckBox.Checked & outsideRuleSekectFoldercheckBox.Checked;
            this.referenceButton.Enabled = this.advancedDownloadCheckBox.Checked & outsideRuleSekectFoldercheckBox.Checked;

            // The selection is dropped and the row buttons are disabled, so after any toggle the
            // user must pick a row again before modifying, removing or moving one.
            this.ReleaseAllSelectedRoutingRule();
            this.moveUpButton.Enabled = false;
            this.moveDownButton.Enabled = false;
            this.modifyButton.Enabled = false;
            this.removeButton.Enabled = false;
        }

        /// <summary>
        /// ルーティングルール一覧から指定の優先順位の行を選択状態にする
        /// </summary>
        /// <param name="priority">選択させる行の優先順位</param>
        private void SelectRoutingRule(int priority)
        {
            // The empty-list guard is what stops the fallback call below from recursing forever.
            if (this.routingRuleListView.Items.Count < 1)
            {
                return;
            }

            // The loop acts as a bounds check. A negative priority, or one at or above the row
            // count, matches no row and falls through.
            for (int index = 0; index < this.routingRuleListView.Items.Count; index++)
            {
                if (index == priority)
                {
                    this.routingRuleListView.Items[index].Selected = true;
                    this.routingRuleListView.Items[index].EnsureVisible();
                    return;
                }
            }

            // The method falls back to the first row. For example, removing row 0 requests
            // priority -1, so row 0 of the rebuilt list is selected. This ends because the list is
            // known to be non-empty.
            this.SelectRoutingRule(0);
        }

        /// <summary>
        /// 現在選択されている行の選択状態を全て解除する
        /// </summary>
        private void ReleaseAllSelectedRoutingRule()
        {
            for (int index = 0; index < this.routingRuleListView.Items.Count; index++)
            {
                this.routingRuleListView.Items[index].Selected = false;
            }
        }

        /// <summary>
        /// 高度なダウンロードチェックボックスのチェック状態変更時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生もと</param>
        /// <param name="e">イベント引数</param>
        private void advancedDownloadCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The setting is written at once, not on any later confirmation.
                this.settingsFile.EnableAdvancedDownload = this.advancedDownloadCheckBox.Checked;
                this.ChangeAdvancedDownloadSubControlEnabled();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 参照ボタンのクリック時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生もと</param>
        /// <param name="e">イベント引数</param>
        private void referenceButton_Click(object sender, EventArgs e)
        {
            try
            {
                // ネットワークフォルダ選択ダイアログを表示
                using (FolderBrowserDialog dialogFolderSelect = new FolderBrowserDialog())
                {
                    // 初期選択ファイルの設定(現在の設定を引き継ぐ)
                    dialogFolderSelect.SelectedPath = this.specificFolderPathTextBox.Text;
                    // ダイアログに表示するフォルダを変更 (0x12 : ネットワーク)
                    dialogFolderSelect.GetType().GetField("rootFolder", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialogFolderSelect, (Environment.SpecialFolder)0x12);

                    // ネットワークフォルダ選択ダイアログの表示
                    if (dialogFolderSelect.ShowDialog() == DialogResult.OK)
                    {
                        // OKボタンが押された場合
                        // フォルダパスがuncファイルの場合
                        if (FileUtility.CheckPathIsUnc(dialogFolderSelect.SelectedPath))
                        {
                            // フォルダパスを入力フォームへセットする
                            this.specificFolderPathTextBox.Text = dialogFolderSelect.SelectedPath;
                            // Only a UNC selection is stored, and the text box and the setting are
                            // updated together. A local folder leaves both unchanged and shows a
                            // warning.
                            this.settingsFile.AdvancedDownloadSelectPath = dialogFolderSelect.SelectedPath;
                        }
                        // フォルダパスがローカルファイルの場合
                        else
                        {
                            // 警告を表示
                            MessageBox.Show(Glossary.GetString(StringGlossary.STR_190014)
                                            , Glossary.GetString(StringGlossary.STR_190015)
                                            , MessageBoxButtons.OK
                                            , MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// ルーティングルール一覧の行が選択されたときのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生もと</param>
        /// <param name="e">イベント引数</param>
        private void routingRuleListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // 行選択されていない場合
                if (this.routingRuleListView.SelectedItems.Count < 1)
                {
                    this.moveUpButton.Enabled = false;
                    this.moveDownButton.Enabled = false;
                    this.modifyButton.Enabled = false;
                    this.removeButton.Enabled = false;
                    return;
                }

                this.modifyButton.Enabled = true;
                this.removeButton.Enabled = true;

                // MultiSelect is false, so SelectedItems[0] is the only selected row. Move up is
                // disabled on the first row.
                if (this.routingRuleListView.SelectedItems[0].Index == 0)
                {
                    this.moveUpButton.Enabled = false;
                }
                else
                {
                    this.moveUpButton.Enabled = true;
                }

                // Move down is disabled on the last row. For example, with 3 rows and index 2
                // selected, 2 + 1 == 3.
                if ((this.routingRuleListView.SelectedItems[0].Index + 1) == this.routingRuleListView.Items.Count)
                {
                    this.moveDownButton.Enabled = false;
                }
                else
                {
                    this.moveDownButton.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 「追加」ボタンのクリック時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生もと</param>
        /// <param name="e">イベント引数</param>
        private void addButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The limit is checked against the list view count, which mirrors the settings
                // list after each Initialize.
                const int ruleCountLimit = 100;

                // ルールが上限に達している場合
                if (this.routingRuleListView.Items.Count >= ruleCountLimit)
                {
                    // The two format arguments are passed to the localized message exactly as
                    // written here.
                    MessageBox.Show(
                        string.Format(Glossary.GetString(StringGlossary.STR_190016), "Rule", "101")
                        , Glossary.GetString(StringGlossary.STR_190018)
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Warning);
                    return;
                }

                // The dialog gets a blank RuleData and -1 in place of a row index, unlike the
                // modify path, which passes the selected row.
                using (RoutingRuleSettingDialog routingRuleSettingDialog = new RoutingRuleSettingDialog(
                    new RuleData()
                    , this.settingsFile
                    , -1))
                {
                    if (routingRuleSettingDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.settingsFile.AddRuleList(routingRuleSettingDialog.RuleData);
                        // The list is rebuilt so the new rule appears, and no row is reselected
                        // afterwards.
                        this.Initialize();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 「変更」ボタンのクリック時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生もと</param>
        /// <param name="e">イベント引数</param>
        private void modifyButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.routingRuleListView.SelectedItems.Count < 1)
                {
                    // With no selection, the list and the buttons are simply resynchronized from
                    // the settings.
                    this.Initialize();
                    this.ChangeAdvancedDownloadSubControlEnabled();
                    return;
                }

                // The row index is used directly as the index into the settings list.
                int selectedIndex = this.routingRuleListView.SelectedItems[0].Index;

                // A new RuleData built from the stored strings is handed to the dialog, so
                // cancelling leaves the stored rule untouched.
                using (RoutingRuleSettingDialog routingRuleSettingDialog = new RoutingRuleSettingDialog(
                        new RuleData(
                            this.settingsFile.AdvancedDownloadRuleDataList[selectedIndex].AuthorID
                            , this.settingsFile.AdvancedDownloadRuleDataList[selectedIndex].WorktypeID
                            , this.settingsFile.AdvancedDownloadRuleDataList[selectedIndex].Destination)
                        , this.settingsFile
                        , selectedIndex))
                {
                    if (routingRuleSettingDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.settingsFile.ModRuleList(routingRuleSettingDialog.RuleData, this.routingRuleListView.SelectedItems[0].Index);
                        // The index is captured before Initialize, which clears the items and with
                        // them the selection.
                        int pri = this.routingRuleListView.SelectedItems[0].Index;
                        this.Initialize();
                        this.SelectRoutingRule(pri);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 「削除」ボタンのクリック時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生もと</param>
        /// <param name="e">イベント引数</param>
        private void removeButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.routingRuleListView.SelectedItems.Count < 1)
                {
                    this.Initialize();
                    this.ChangeAdvancedDownloadSubControlEnabled();
                    return;
                }

                if (MessageBox.Show(
                            Glossary.GetString(StringGlossary.STR_190019)
                            , Glossary.GetString(StringGlossary.STR_190018)
                            , MessageBoxButtons.YesNo
                            , MessageBoxIcon.Question)
                    == DialogResult.Yes)
                {
                    // RemoveRuleList changes only the settings. The list view still holds the old
                    // rows until Initialize, so reading the index again on the next line still
                    // works.
                    this.settingsFile.RemoveRuleList(this.routingRuleListView.SelectedItems[0].Index);
                    int pri = this.routingRuleListView.SelectedItems[0].Index;

                    this.Initialize();

                    if (this.routingRuleListView.Items.Count > 0)
                    {
                        // The row above the removed one is selected. Removing row 0 passes -1, and
                        // SelectRoutingRule then falls back to row 0.
                        this.SelectRoutingRule(pri - 1);
                    }
                    else
                    {
                        // When the last rule is gone, the row buttons are reset through the enable
                        // logic.
                        this.ChangeAdvancedDownloadSubControlEnabled();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 「▲」ボタンのクリック時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生もと</param>
        /// <param name="e">イベント引数</param>
        private void moveUpButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.routingRuleListView.SelectedItems.Count < 1)
                {
                    this.Initialize();
                    this.ChangeAdvancedDownloadSubControlEnabled();
                    return;
                }

                // The index is captured before the move. After UpRuleList the same rule sits at
                // pri - 1, so the selection follows it.
                int pri = this.routingRuleListView.SelectedItems[0].Index;
                this.settingsFile.UpRuleList(this.routingRuleListView.SelectedItems[0].Index);

                this.Initialize();
                if (this.routingRuleListView.Items.Count > 0)
                {
                    this.SelectRoutingRule(pri - 1);
                }
                else
                {
                    this.ChangeAdvancedDownloadSubControlEnabled();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 「▼」ボタンのクリック時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生もと</param>
        /// <param name="e">イベント引数</param>
        private void moveDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.routingRuleListView.SelectedItems.Count < 1)
                {
                    this.Initialize();
                    this.ChangeAdvancedDownloadSubControlEnabled();
                    return;
                }

                // After DownRuleList the rule sits at pri + 1. For example, with 3 rows and pri 1,
                // row 2 is selected. If pri + 1 is out of range, SelectRoutingRule falls back to
                // row 0.
                int pri = this.routingRuleListView.SelectedItems[0].Index;
                this.settingsFile.DownRuleList(this.routingRuleListView.SelectedItems[0].Index);

                this.Initialize();
                if (this.routingRuleListView.Items.Count > pri)
                {
                    this.SelectRoutingRule(pri + 1);
                }
                else
                {
                    this.ChangeAdvancedDownloadSubControlEnabled();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// ルール一致フォルダチェックボックスの押下時のイベント
        /// </summary>
        /// <param name="sender">イベント発生もと</param>
        /// <param name="e">イベント引数</param>
        private void outsideRuleSekectFoldercheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one has no try/catch, so an exception here
            // propagates.
            this.settingsFile.EnableAdvancedDownloadSelectPath = this.outsideRuleSekectFoldercheckBox.Checked;
            this.ChangeAdvancedDownloadSubControlEnabled();
        }

        /// <summary>
        /// ルール一致フォルダテキストボックスからフォーカスが外れたときのイベント
        /// </summary>
        /// <param name="sender">イベント発生もと</param>
        /// <param name="e">イベント引数</param>
        private void specificFolderPathTextBox_Leave(object sender, EventArgs e)
        {
            // Whatever text was typed is stored without a UNC or existence check; CheckFolderPath
            // is the validating path.
            this.settingsFile.AdvancedDownloadSelectPath = specificFolderPathTextBox.Text;
        }

        /// <summary>
        /// ローカルファイルパスのフォームをチェック
        /// </summary>
        /// <param name="folderPath">フォルダパス名</param>
        /// <param name="showMessage">警告メッセージを表示するかどうか</param>
        /// <returns>true : 正常, false : エラー</returns>
        public bool CheckFolderPath(string folderPath, bool showMessage)
        {
            // 空白または、uncファイルでない場合はエラー
            if (string.IsNullOrEmpty(folderPath) || !FileUtility.CheckPathIsUnc(folderPath))
            {
                // The first check rejects null, empty and non-UNC text. With showMessage false the
                // method only reports the result; with true it also warns and selects the text box
                // contents for correction.
                if(showMessage)
                {
                    MessageBox.Show(Glossary.GetString(StringGlossary.STR_190014)
                                    , Glossary.GetString(StringGlossary.STR_190015)
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Warning);

                    this.specificFolderPathTextBox.Focus();
                    this.specificFolderPathTextBox.SelectAll();
                }
                return false;
            }

            // 存在しないパスの場合、エラー
            if (!Directory.Exists(folderPath))
            {
                // Passing the UNC check alone is not enough: the directory must also exist when
                // checked, so true is returned only when both checks pass.
                if(showMessage)
                {
                    MessageBox.Show(Glossary.GetString(StringGlossary.STR_190020)
                                    , Glossary.GetString(StringGlossary.STR_190015)
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Warning);

                    this.specificFolderPathTextBox.Focus();
                    this.specificFolderPathTextBox.SelectAll();
                }
                return false;
            }
            return true;
        }

        # region Designer

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit Dispose, never from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.advancedDownloadGroupBox = new System.Windows.Forms.GroupBox();
            this.pathLabel = new System.Windows.Forms.Label();
            this.outsideRuleSekectFoldercheckBox = new System.Windows.Forms.CheckBox();
            this.removeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.modifyButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.routingRuleListView = new System.Windows.Forms.ListView();
            this.authorIDColumnHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.worktypeIDColumnHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.destinationColumnHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.referenceButton = new System.Windows.Forms.Button();
            this.specificFolderPathTextBox = new System.Windows.Forms.TextBox();
            this.advancedDownloadCheckBox = new System.Windows.Forms.CheckBox();
            this.advancedDownloadInfoLabel = new System.Windows.Forms.Label();
            this.advancedDownloadGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // advancedDownloadGroupBox
            // 
            this.advancedDownloadGroupBox.Controls.Add(this.pathLabel);
            this.advancedDownloadGroupBox.Controls.Add(this.outsideRuleSekectFoldercheckBox);
            this.advancedDownloadGroupBox.Controls.Add(this.removeButton);
            this.advancedDownloadGroupBox.Controls.Add(this.addButton);
            this.advancedDownloadGroupBox.Controls.Add(this.modifyButton);
            this.advancedDownloadGroupBox.Controls.Add(this.moveDownButton);
            this.advancedDownloadGroupBox.Controls.Add(this.moveUpButton);
            this.advancedDownloadGroupBox.Controls.Add(this.routingRuleListView);
            this.advancedDownloadGroupBox.Controls.Add(this.referenceButton);
            this.advancedDownloadGroupBox.Controls.Add(this.specificFolderPathTextBox);
            this.advancedDownloadGroupBox.Controls.Add(this.advancedDownloadCheckBox);
            this.advancedDownloadGroupBox.Controls.Add(this.advancedDownloadInfoLabel);
            this.advancedDownloadGroupBox.Location = new System.Drawing.Point(3, 2);
            this.advancedDownloadGroupBox.Name = "advancedDownloadGroupBox";
            this.advancedDownloadGroupBox.Size = new System.Drawing.Size(541, 438);
            this.advancedDownloadGroupBox.TabIndex = 0;
            this.advancedDownloadGroupBox.TabStop = false;
            this.advancedDownloadGroupBox.Text = "advancedDownload";
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Location = new System.Drawing.Point(60, 392);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Size = new System.Drawing.Size(39, 18);
            this.pathLabel.TabIndex = 15;
            this.pathLabel.Text = "Path:";
            // 
            // outsideRuleSekectFoldercheckBox
            // 
            this.outsideRuleSekectFoldercheckBox.Location = new System.Drawing.Point(45, 339);
            this.outsideRuleSekectFoldercheckBox.Name = "outsideRuleSekectFoldercheckBox";
            this.outsideRuleSekectFoldercheckBox.Size = new System.Drawing.Size(490, 47);
            this.outsideRuleSekectFoldercheckBox.TabIndex = 8;
            this.outsideRuleSekectFoldercheckBox.Text = "Enable";
            this.outsideRuleSekectFoldercheckBox.UseVisualStyleBackColor = true;
            this.outsideRuleSekectFoldercheckBox.CheckedChanged += new System.EventHandler(this.outsideRuleSekectFoldercheckBox_CheckedChanged);
            // 
            // removeButton
            // 
            this.removeButton.Enabled = false;
            this.removeButton.Location = new System.Drawing.Point(389, 304);
            this.removeButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(90, 23);
            this.removeButton.TabIndex = 7;
            this.removeButton.Text = "remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(293, 304);
            this.addButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(90, 23);
            this.addButton.TabIndex = 6;
            this.addButton.Text = "add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // modifyButton
            // 
            this.modifyButton.Enabled = false;
            this.modifyButton.Location = new System.Drawing.Point(197, 304);
            this.modifyButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.modifyButton.Name = "modifyButton";
            this.modifyButton.Size = new System.Drawing.Size(90, 23);
            this.modifyButton.TabIndex = 5;
            this.modifyButton.Text = "modify";
            this.modifyButton.UseVisualStyleBackColor = true;
            this.modifyButton.Click += new System.EventHandler(this.modifyButton_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Enabled = false;
            this.moveDownButton.Location = new System.Drawing.Point(485, 216);
            this.moveDownButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(40, 23);
            this.moveDownButton.TabIndex = 4;
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Enabled = false;
            this.moveUpButton.Location = new System.Drawing.Point(485, 189);
            this.moveUpButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(40, 23);
            this.moveUpButton.TabIndex = 3;
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // routingRuleListView
            // 
            this.routingRuleListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.authorIDColumnHeader,
            this.worktypeIDColumnHeader,
            this.destinationColumnHeader});
            this.routingRuleListView.FullRowSelect = true;
            this.routingRuleListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.routingRuleListView.HideSelection = false;
            this.routingRuleListView.Location = new System.Drawing.Point(45, 105);
            this.routingRuleListView.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.routingRuleListView.MultiSelect = false;
            this.routingRuleListView.Name = "routingRuleListView";
            this.routingRuleListView.Size = new System.Drawing.Size(434, 195);
            this.routingRuleListView.TabIndex = 2;
            this.routingRuleListView.UseCompatibleStateImageBehavior = false;
            this.routingRuleListView.View = System.Windows.Forms.View.Details;
            this.routingRuleListView.SelectedIndexChanged += new System.EventHandler(this.routingRuleListView_SelectedIndexChanged);
            // 
            // authorIDColumnHeader
            // 
            this.authorIDColumnHeader.Text = "authorID";
            this.authorIDColumnHeader.Width = 115;
            // 
            // worktypeIDColumnHeader
            // 
            this.worktypeIDColumnHeader.Text = "worktypeID";
            this.worktypeIDColumnHeader.Width = 115;
            // 
            // destinationColumnHeader
            // 
            this.destinationColumnHeader.Text = "destination";
            this.destinationColumnHeader.Width = 170;
            // 
            // referenceButton
            // 
            this.referenceButton.Location = new System.Drawing.Point(485, 391);
            this.referenceButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.referenceButton.Name = "referenceButton";
            this.referenceButton.Size = new System.Drawing.Size(30, 23);
            this.referenceButton.TabIndex = 10;
            this.referenceButton.Text = "ref";
            this.referenceButton.UseVisualStyleBackColor = true;
            this.referenceButton.Click += new System.EventHandler(this.referenceButton_Click);
            // 
            // specificFolderPathTextBox
            // 
            this.specificFolderPathTextBox.Location = new System.Drawing.Point(141, 391);
            this.specificFolderPathTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.specificFolderPathTextBox.Name = "specificFolderPathTextBox";
            this.specificFolderPathTextBox.Size = new System.Drawing.Size(338, 25);
            this.specificFolderPathTextBox.TabIndex = 9;
            this.specificFolderPathTextBox.Leave += new System.EventHandler(this.specificFolderPathTextBox_Leave);
            // 
            // advancedDownloadCheckBox
            // 
            this.advancedDownloadCheckBox.AutoSize = true;
            this.advancedDownloadCheckBox.Location = new System.Drawing.Point(6, 79);
            this.advancedDownloadCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.advancedDownloadCheckBox.Name = "advancedDownloadCheckBox";
            this.advancedDownloadCheckBox.Size = new System.Drawing.Size(139, 22);
            this.advancedDownloadCheckBox.TabIndex = 1;
            this.advancedDownloadCheckBox.Text = "advancedDownload";
            this.advancedDownloadCheckBox.UseVisualStyleBackColor = true;
            this.advancedDownloadCheckBox.CheckedChanged += new System.EventHandler(this.advancedDownloadCheckBox_CheckedChanged);
            // 
            // advancedDownloadInfoLabel
            // 
            this.advancedDownloadInfoLabel.Location = new System.Drawing.Point(6, 18);
            this.advancedDownloadInfoLabel.Name = "advancedDownloadInfoLabel";
            this.advancedDownloadInfoLabel.Size = new System.Drawing.Size(522, 60);
            this.advancedDownloadInfoLabel.TabIndex = 0;
            this.advancedDownloadInfoLabel.Text = "advancedDownloadInfo";
            // 
            // AdvancedDownloadControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.advancedDownloadGroupBox);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "AdvancedDownloadControl";
            this.Size = new System.Drawing.Size(556, 445);
            this.advancedDownloadGroupBox.ResumeLayout(false);
            this.advancedDownloadGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        # endregion

        # region FormObject

        /// <summary>
        /// 詳細ダウンロードグループボックス
        /// </summary>
        private GroupBox advancedDownloadGroupBox;

        /// <summary>
        /// 詳細ダウンロード
        /// </summary>
        private Label advancedDownloadInfoLabel;

        /// <summary>
        /// The designer creates and lays out these controls. routingRuleListView rows stay in the
        /// same order as the settings rule list.
        /// </summary>
        private Button removeButton;
        private Button addButton;
        private Button modifyButton;
        private Button moveDownButton;
        private Button moveUpButton;
        private ListView routingRuleListView;
        private Button referenceButton;
        private TextBox specificFolderPathTextBox;
        private CheckBox advancedDownloadCheckBox;
        private Label pathLabel;
        private ColumnHeader authorIDColumnHeader;
        private ColumnHeader worktypeIDColumnHeader;
        private ColumnHeader destinationColumnHeader;
        private CheckBox outsideRuleSekectFoldercheckBox;

        # endregion

        /// <summary>
        /// WirelessDownloaderSetting設定情報を情報
        /// </summary>
        private SettingsFile settingsFile;
    }
}
