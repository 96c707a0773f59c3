/*
 * A settings page that lets the user pick a display language from the glossary's language list and
 * writes the chosen language ID into the shared config object. Initialize fills the combo box with
 * language names and an ID-to-name table, then selects the language already stored in the config.
 * Selection changes go through SetLanguage, which is skipped while the drop-down list is open and
 * runs again when it closes, so only the final pick is applied. The first time the pick differs
 * from the stored language, a restart notice is shown once; then the config is updated and the
 * host's apply button is enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SOLLATRA.App.FileDownloader;
using GlossaryLibrary;
using DeviceOperation;

namespace SOLLATRA.App.FileDownloader {

    /// <summary>
    /// 全般コントロール
    /// </summary>
    public class GeneralControl : UserControl {

        private ConfigXml configXml;
        /// <summary>
        /// Becomes true once the restart notice has been shown; from then on SetLanguage skips the
        /// comparison and the notice and goes straight to updating the config.
        /// </summary>
        private bool changesAlwaysLanguage;
        /// <summary>
        /// Maps language ID to display name; the combo box holds only names, so SetLanguage finds
        /// the ID by scanning the values.
        /// </summary>
        private Dictionary<String,String> languageTable = new Dictionary<String,String>();
        /// <summary>
        /// The ID last written to the config, starting as the config's value; SetLanguage compares
        /// the current pick against it.
        /// </summary>
        private String selectedLanguageID;

        // ドロップダウン表示中ならTrue
        private Boolean isNowShowDropDown = false;

        // 適応ボタン
        private Button applyButton;

        private System.ComponentModel.IContainer components = null;
        private GroupBox languageGroupBox;
        private Label languageInfoLabel;
        private ComboBox languageComboBox;
        private Label languageLabel;

        #region 構築＆消滅

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="configXml"></param>
        /// <param name="applyButton"></param>
        public GeneralControl(ConfigXml configXml, Button applyButton) {
            // 初期化
            this.configXml = configXml;
            // The button belongs to the host; this control only ever enables it.
            this.applyButton = applyButton;
            // Must run before the text assignments below, because it creates the labels and group
            // box they set.
            InitializeComponent();

            // 用語の設定
            this.languageGroupBox.Text = Glossary.GetString(3802);
            this.languageInfoLabel.Text = Glossary.GetFormatString(3801, ApplicationInfo.GetApplicationShortName());
            this.languageLabel.Text = Glossary.GetString(3803);

            // 初期設定
            Initialize();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 初期設定
        /// <summary>
        /// 初期設定
        /// </summary>
        private void Initialize() {
            // 一度クリア
            languageComboBox.Items.Clear();
            languageTable.Clear();

            // 言語設定
            List<LanguageXML> languageList = Glossary.GetLanguageList();
            // Setting SelectedItem afterwards raises SelectedIndexChanged, but SetLanguage returns
            // early because the pick equals the stored language's name.
            foreach (LanguageXML language in languageList) {
                languageComboBox.Items.Add(language.Name);
                // Add throws on a duplicate ID, and a config language missing from this table
                // makes the lookup that follows throw KeyNotFoundException.
                languageTable.Add(language.ID, language.Name);
            }

            // 元の言語を保存
            selectedLanguageID = configXml.Language;

            // 現在の言語を設定
            this.languageComboBox.SelectedItem = languageTable[selectedLanguageID];

        }
        #endregion

        #region 言語設定

        /// <summary>
        /// 言語表示に切り替え
        /// （変更できるのは再起動後）
        /// </summary>
        private void SetLanguage() {

            // ドロップダウン表示中は処理しない
            if (isNowShowDropDown) {
                // Prevents the config from being updated for each item the user moves through
                // while the list is open; DropDownClosed calls again with the final choice.
                return ;
            }

            // 一度でも変更したら表示しない
            if (!changesAlwaysLanguage) {
                // 前回の言語IDから現在の言語表示を取得
                String languageName = languageTable[selectedLanguageID];

                if ((string)languageComboBox.SelectedItem == languageName) {
                    // Example: if the stored ID maps to its own name and the user re-picks that
                    // name, nothing changes and the apply button stays disabled. Once the flag is
                    // set, this check no longer runs, so re-picking the original still enables
                    // apply.
                    return;
                }
                else {
                   String message = Glossary.GetFormatString(80021, ApplicationInfo.GetApplicationShortName());
                    MessageBox.ShowInformation(message, Glossary.GetStringWithTrimAmpersand(3701));
                    changesAlwaysLanguage = true;
                }
            }
          
            // 言語設定
            if (this.languageComboBox.SelectedItem != null) {
                // Linear search by display name; if two IDs share a name, the first one found
                // wins.
                foreach (KeyValuePair<String, String> language in languageTable) {
                    if (language.Value == this.languageComboBox.SelectedItem.ToString()) {

                        // コンフィグにセット
                        configXml.Language = language.Key;

                        // 選択している言語IDを格納
                        selectedLanguageID = language.Key;
                        break;
                    }
                }
            }



            // Runs even when no entry matched, so apply is enabled whenever this point is reached.
            this.applyButton.Enabled = true;
        }

        #endregion

        #region ドロップダウン

        /// <summary>
        /// ドロップダウン開始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void languageComboBox_DropDown(object sender, EventArgs e) {

            try {
                // フラグを立てる
                isNowShowDropDown = true;
            }
            catch (Exception ex) {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }
        #endregion

        #region ドロップダウンにて項目選択時
        /// <summary>
        /// ドロップダウンにて項目選択時
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void languageComboBox_SelectedIndexChanged(object sender, EventArgs e) {

            try {
                // Exceptions from SetLanguage, such as a missing table key, surface here as an
                // error message.
                SetLanguage();
            }
            catch (Exception ex) {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }
        #endregion

        #region ドロップダウン終了
        /// <summary>
        /// ドロップダウン終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void languageComboBox_DropDownClosed(object sender, EventArgs e) {

            try {
                // フラグを下す
                isNowShowDropDown = false;
                // The flag must be cleared before this call; otherwise SetLanguage would return at
                // once and the choice made in the list would never be applied.
                SetLanguage();
            }
            catch (Exception ex) {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }
        #endregion

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent() {
            this.languageGroupBox = new GroupBox();
            this.languageComboBox = new ComboBox();
            this.languageLabel = new Label();
            this.languageInfoLabel = new Label();
            this.languageGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // languageGroupBox
            // 
            this.languageGroupBox.Controls.Add(this.languageComboBox);
            this.languageGroupBox.Controls.Add(this.languageLabel);
            this.languageGroupBox.Controls.Add(this.languageInfoLabel);
            this.languageGroupBox.Location = new System.Drawing.Point(3, 3);
            this.languageGroupBox.Name = "languageGroupBox";
            this.languageGroupBox.Size = new System.Drawing.Size(541, 77);
            this.languageGroupBox.TabIndex = 0;
            this.languageGroupBox.TabStop = false;
            this.languageGroupBox.Text = "LanguageGroupBox";
            // 
            // languageComboBox
            // 
            this.languageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.languageComboBox.FormattingEnabled = true;
            this.languageComboBox.Location = new System.Drawing.Point(155, 44);
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.Size = new System.Drawing.Size(121, 23);
            this.languageComboBox.TabIndex = 2;
            this.languageComboBox.DropDown += new EventHandler(this.languageComboBox_DropDown);
            this.languageComboBox.SelectedIndexChanged += new EventHandler(this.languageComboBox_SelectedIndexChanged);
            this.languageComboBox.DropDownClosed += new EventHandler(this.languageComboBox_DropDownClosed);
            // 
            // languageLabel
            // 
            this.languageLabel.AutoSize = true;
            this.languageLabel.Location = new System.Drawing.Point(6, 47);
            this.languageLabel.Name = "languageLabel";
            this.languageLabel.Size = new System.Drawing.Size(94, 15);
            this.languageLabel.TabIndex = 1;
            this.languageLabel.Text = "LanguageLabel";
            // 
            // languageInfoLabel
            // 
            this.languageInfoLabel.AutoSize = true;
            this.languageInfoLabel.Location = new System.Drawing.Point(6, 22);
            this.languageInfoLabel.Name = "languageInfoLabel";
            this.languageInfoLabel.Size = new System.Drawing.Size(114, 15);
            this.languageInfoLabel.TabIndex = 0;
            this.languageInfoLabel.Text = "LanguageInfoLabel";
            // 
            // GeneralControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.languageGroupBox);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "GeneralControl";
            this.Size = new System.Drawing.Size(556, 445);
            this.languageGroupBox.ResumeLayout(false);
            this.languageGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
