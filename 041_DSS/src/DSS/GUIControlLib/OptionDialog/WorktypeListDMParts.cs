/*
 * A user control holding a single link label whose clicks are re-raised as LinkClickWorktype with
 * the control itself as sender. The constructor builds the link and applies the initial
 * visibility. ChangeWndCondition can show or hide the link again at any later time.
 */
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// デバイス設定の ワークタイプリストページの下部（DM 用）：オプション画面ではワークフローの Worktype 設定へのリンクを表示します。
    /// </summary>
    public class WorktypeListDMParts : UserControl
    {
        /// <summary>ワークフローの Worktype 設定へのリンクが押された</summary>
        public delegate void LinkClickWorkflowWorktype(object sender, LinkLabelLinkClickedEventArgs e);

        /// <summary>ワークフローの Worktype 設定へのリンクが押された</summary>
        public event LinkClickWorkflowWorktype LinkClickWorktype;

        /// <summary>
        /// Created once in the constructor and never replaced, so ChangeWndCondition always acts on
        /// the label that is in Controls.
        /// </summary>
        private readonly LinkLabel lnkWorkflowWorktype;

        /// <param name="showLink">リンクを表示するか（オプション画面のとき）</param>
        public WorktypeListDMParts(bool showLink)
        {
            this.lnkWorkflowWorktype = new LinkLabel();
            this.lnkWorkflowWorktype.AutoSize = true;
            this.lnkWorkflowWorktype.Location = new System.Drawing.Point(0, 4);
            this.lnkWorkflowWorktype.Name = "lnkWorkflowWorktype";
            // The caption is read from the glossary at construction, so the label's size follows
            // the localized text because AutoSize is on.
            this.lnkWorkflowWorktype.Text = Glossary.GetString(1150);
            this.lnkWorkflowWorktype.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkWorkflowWorktype_LinkClicked);
            this.Controls.Add(this.lnkWorkflowWorktype);
            this.Name = "WorktypeListDMParts";
            // Visibility is applied last, after the label has been added, through the same method
            // callers use later.
            ChangeWndCondition(showLink);
        }

        /// <summary>リンクの表示・非表示を切り替えます</summary>
        /// <param name="showLink">リンクを表示するか（オプション画面のとき）</param>
        public void ChangeWndCondition(bool showLink)
        {
            this.lnkWorkflowWorktype.Visible = showLink;
        }

        private void lnkWorkflowWorktype_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no subscriber a click does nothing. The control passes itself as sender rather
            // than the inner link label.
            if (LinkClickWorktype != null)
                LinkClickWorktype(this, e);
        }
    }
}
