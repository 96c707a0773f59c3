//!
//! @addtogroup VersionInformationDialog
//! @{
//!

//!
//! @file VersionInformationDialog.cs
//! @brief バージョン情報ダイアログ
//!

using System;
using System.Drawing;
using System.Windows.Forms;
using Minoza.Audio.Resource.GUIResource;
using Minoza.Audio.WCSLogger;
using Minoza.Audio.WCSLogger.Diagnosis;
using System.Reflection;

namespace Minoza.Audio.WD
{
    /// <summary>
    /// @class VersionInformationDialog
    /// @brief VersionInformationDialog
    /// </summary>
    public class VersionInformationDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VersionInformationDialog()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        #region プライベートメソッド

        /// <summary>
        /// コントロールへの設定処理
        /// </summary>
        private void SetControls()
        {
            //タイトル設定
            this.Text = ApplicationInfo.GetApplicationLongName();

            //ボタン設定
            this.okButton.Text = Glossary.GetString((int)CommonStringDefinition.ButtonOK);

            //モジュールラベル設定
            moduleLabel.Text = ApplicationInfo.GetApplicationLongName();

            //バージョンラベル設定
            string versionString = Glossary.GetString((int)CommonStringDefinition.ButtonVersion) + " " + Application.ProductVersion;
            // Patch text for the WirelessDownloader component is added to the version line only
            // when it is not empty.
            PatchInformation patch = new PatchInformation(ComponentType.WirelessDownloader);
            // This starting value is overwritten, because the call below returns the code through
            // an out parameter.
            int replyMessageCode = (int)ResponseMessageCode.Normal;
            string patchString = patch.GetPatchInformationString(out replyMessageCode);

            // With patch text, the label reads "<version word> <ProductVersion> <patch>" with
            // single spaces; with null or empty text it keeps only the first two parts.
            if (!string.IsNullOrEmpty(patchString))
            {
                versionString += " ";
                versionString += patchString;
            }

            versionLabel.Text = versionString;

            //著作権情報ラベル設定
            string copyright = ApplicationInfo.GetCopyright();
            if (string.IsNullOrEmpty(copyright))
            {
                copyright = "-";
            }
            copyrightLabel.Text = copyright;

            //注意メッセージラベル表示設定
            warningLabel.Text = Glossary.GetString((int)CommonStringDefinition.WarningTitle);
            // Both warning texts come from Glossary, so they follow the language it was
            // initialized with.
            warningMessageLabel.Text = Glossary.GetString((int)CommonStringDefinition.ApplicationWarningMessage);

            //アイコンのセット
            this.Icon = Minoza.Audio.Resource.GUIResource.Properties.Resources.WD;
            // The same resource icon replaces the designer's form icon and picture box image;
            // ToBitmap converts it for the PictureBox.
            this.modulePictureBox.Image = Minoza.Audio.Resource.GUIResource.Properties.Resources.WD.ToBitmap();
        }

        #region イベント

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes the modal dialog. Escape also reaches this handler,
            // because CancelButton is this button.
            this.DialogResult = DialogResult.OK;
        }

        #endregion
        #endregion

        #region インターフェース

        /// <summary>
        /// 表示処理
        /// </summary>
        public void ShowSettings()
        {
            // Controls must be filled before ShowDialog, which blocks until the dialog closes.
            this.SetControls();

            // The caller disposes the dialog afterwards, as WDMain does with a using block.
            this.ShowDialog();
        }

        #endregion
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースにクリーンアップを実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose, not from finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionInformationDialog));
            this.modulePictureBox = new System.Windows.Forms.PictureBox();
            this.moduleLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.copyrightLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.grpWarning = new System.Windows.Forms.GroupBox();
            this.warningLabel = new System.Windows.Forms.Label();
            this.warningMessageLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.modulePictureBox)).BeginInit();
            this.grpWarning.SuspendLayout();
            this.SuspendLayout();
            // 
            // modulePictureBox
            // 
            this.modulePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("modulePictureBox.Image")));
            this.modulePictureBox.Location = new System.Drawing.Point(9, 9);
            this.modulePictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.modulePictureBox.Name = "modulePictureBox";
            this.modulePictureBox.Size = new System.Drawing.Size(27, 26);
            this.modulePictureBox.TabIndex = 0;
            this.modulePictureBox.TabStop = false;
            // 
            // moduleLabel
            // 
            this.moduleLabel.AutoSize = true;
            this.moduleLabel.Location = new System.Drawing.Point(51, 9);
            this.moduleLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.moduleLabel.Name = "moduleLabel";
            this.moduleLabel.Size = new System.Drawing.Size(41, 12);
            this.moduleLabel.TabIndex = 1;
            this.moduleLabel.Text = "Module";
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(58, 22);
            this.versionLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(44, 12);
            this.versionLabel.TabIndex = 2;
            this.versionLabel.Text = "Version";
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.AutoSize = true;
            this.copyrightLabel.Location = new System.Drawing.Point(9, 46);
            this.copyrightLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.copyrightLabel.Name = "copyrightLabel";
            this.copyrightLabel.Size = new System.Drawing.Size(54, 12);
            this.copyrightLabel.TabIndex = 3;
            this.copyrightLabel.Text = "Copyright";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(352, 9);
            this.okButton.Margin = new System.Windows.Forms.Padding(2);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(69, 18);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // grpWarning
            // 
            this.grpWarning.Controls.Add(this.warningLabel);
            this.grpWarning.Controls.Add(this.warningMessageLabel);
            this.grpWarning.Location = new System.Drawing.Point(9, 59);
            this.grpWarning.Margin = new System.Windows.Forms.Padding(2);
            this.grpWarning.Name = "grpWarning";
            this.grpWarning.Padding = new System.Windows.Forms.Padding(2);
            this.grpWarning.Size = new System.Drawing.Size(412, 107);
            this.grpWarning.TabIndex = 7;
            this.grpWarning.TabStop = false;
            // 
            // warningLabel
            // 
            this.warningLabel.AutoSize = true;
            this.warningLabel.Location = new System.Drawing.Point(3, 13);
            this.warningLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Size = new System.Drawing.Size(44, 12);
            this.warningLabel.TabIndex = 1;
            this.warningLabel.Text = "warning";
            // 
            // warningMessageLabel
            // 
            this.warningMessageLabel.Location = new System.Drawing.Point(3, 25);
            this.warningMessageLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.warningMessageLabel.Name = "warningMessageLabel";
            this.warningMessageLabel.Size = new System.Drawing.Size(405, 81);
            this.warningMessageLabel.TabIndex = 0;
            this.warningMessageLabel.Text = "warningMessageLabel";
            // 
            // VersionInformationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(432, 175);
            this.Controls.Add(this.grpWarning);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.copyrightLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.moduleLabel);
            this.Controls.Add(this.modulePictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionInformationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.modulePictureBox)).EndInit();
            this.grpWarning.ResumeLayout(false);
            this.grpWarning.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shows the WD icon set by SetControls.
        /// </summary>
        private System.Windows.Forms.PictureBox modulePictureBox;
        /// <summary>
        /// Shows the product name from ApplicationInfo.
        /// </summary>
        private System.Windows.Forms.Label moduleLabel;
        /// <summary>
        /// Holds the version word, product version and optional patch text.
        /// </summary>
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label copyrightLabel;
        private System.Windows.Forms.Button okButton;
        /// <summary>
        /// Groups warningLabel and warningMessageLabel.
        /// </summary>
        private System.Windows.Forms.GroupBox grpWarning;
        private System.Windows.Forms.Label warningLabel;
        private System.Windows.Forms.Label warningMessageLabel;
        #endregion
    }
}
//!
//! @}
//!
