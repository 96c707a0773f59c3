/*
 * Provides a base wizard dialog made of three areas: a white title strip holding lblTitle at the
 * top, a bar with Back, Next and Cancel at the bottom, and pnlDetail filling the space between for
 * page content. The controls that derived forms need are protected, and WriteBackOptions is an
 * empty virtual method for them to override. Helper methods convert uint flags to and from bool
 * and derive a lock state from a group name and a user name. Both the title-bar help button and
 * help requests are routed to ShowHelp.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// btnCancel is the form's CancelButton and has DialogResult.Cancel, so pressing Esc or
    /// clicking it closes the form with that result.
    /// </summary>
    public class WizardForm : CommonForm
    {
        protected CommonMethods.HelpTopic _enumHelpTopic;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Label lblSeparator;
        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.Button btnNext;
        protected System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Panel pnlTitle;
        protected System.Windows.Forms.Label lblTitle;
        /// <summary>ウィザード画面のボタン下の領域</summary>
        protected System.Windows.Forms.Panel pnlDetail;

        /// <summary>ウェイザード画面</summary>
        public WizardForm()
        {
            InitializeComponent();

            // The help topic defaults to Common; derived forms can reassign this protected field.
            this._enumHelpTopic = CommonMethods.HelpTopic.Common;
        }

        /// <summary>
        /// 各Gorupで実装。画面に表示されている値をオプションに格納し、保存する。
        /// </summary>
        public virtual void WriteBackOptions()
        {
        }

        /// <summary>
        /// ロック状態を返す
        /// </summary>
        /// <param name="enumCategory"></param>
        /// <param name="groupname"></param>
        /// <param name="username"></param>
        /// <returns></returns>
        protected bool GetLockCondition(OptionManagement.UserManagementCategory enumCategory, string groupname, string username)
        {
            // The result is locked unless both names are null or empty. For example, (null, "")
            // gives false, while ("Admins", "") gives true. enumCategory does not affect the
            // result.
            bool blnRet = true;
            if (String.IsNullOrEmpty(groupname) == true && String.IsNullOrEmpty(username) == true)
            {
                blnRet = false;
            }
            return blnRet;
        }
        private void ShowHelp()
        {
        }

        /// <summary>
        /// The title-bar help button and HelpRequested both end in ShowHelp.
        /// </summary>
        private void WizardForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.ShowHelp();
        }

        private void WizardForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            this.ShowHelp();
        }

        /// <summary>
        /// uintをboolに変換
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected bool UintToBool(uint value)
        {
            // Only exactly 1 maps to true; 0 and any other value, such as 2, give false.
            if (value == 1)
                return true;
            return false;
        }
        /// <summary>
        /// boolをuintに変換
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected uint BoolToUint(bool value)
        {
            // true becomes 1 and false becomes 0, so UintToBool(BoolToUint(b)) always returns b.
            if (value == true)
                return 1;
            return 0;
        }

        #region Dispose
        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlDetail = new System.Windows.Forms.Panel();
            this.pnlButton.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Controls.Add(this.btnNext);
            this.pnlButton.Controls.Add(this.btnBack);
            this.pnlButton.Controls.Add(this.lblSeparator);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 336);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(594, 52);
            this.pnlButton.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(464, 16);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(344, 16);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(112, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.UseVisualStyleBackColor = true;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(224, 16);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(112, 23);
            this.btnBack.TabIndex = 1;
            this.btnBack.UseVisualStyleBackColor = true;
            // 
            // lblSeparator
            // 
            this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSeparator.Location = new System.Drawing.Point(0, 0);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(594, 3);
            this.lblSeparator.TabIndex = 0;
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(594, 40);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(24, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(0, 15);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDetail
            // 
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetail.Location = new System.Drawing.Point(0, 40);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(594, 296);
            this.pnlDetail.TabIndex = 1;
            // 
            // WizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(594, 388);
            this.Controls.Add(this.pnlDetail);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnlButton);
            this.Name = "WizardForm";
            this.ShowIcon = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.WizardForm_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.WizardForm_HelpRequested);
            this.pnlButton.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
