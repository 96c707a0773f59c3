/*
 * A user control holding one link label, whose click is passed on as LinkClickAuthor. The showLink
 * value, given at construction or later through ChangeWndCondition, only shows or hides the link.
 * Nothing else in the control reacts to it.
 */
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// デバイス設定の AUTHOR リストページの下部（DM 用）：オプション画面ではワークフローの Author 設定へのリンクを表示します。
    /// </summary>
    public class AuthorListDMParts : UserControl
    {
        /// <summary>ワークフローの Author 設定へのリンクが押された</summary>
        public delegate void LinkClickWorkflowAuthor(object sender, LinkLabelLinkClickedEventArgs e);

        /// <summary>ワークフローの Author 設定へのリンクが押された</summary>
        public event LinkClickWorkflowAuthor LinkClickAuthor;

        private readonly LinkLabel lnkWorkflowAuthor;

        /// <param name="showLink">リンクを表示するか（オプション画面のとき）</param>
        public AuthorListDMParts(bool showLink)
        {
            this.lnkWorkflowAuthor = new LinkLabel();
            this.lnkWorkflowAuthor.AutoSize = true;
            this.lnkWorkflowAuthor.Location = new System.Drawing.Point(0, 4);
            this.lnkWorkflowAuthor.Name = "lnkWorkflowAuthor";
            this.lnkWorkflowAuthor.Text = Glossary.GetString(1613);
            this.lnkWorkflowAuthor.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkWorkflowAuthor_LinkClicked);
            this.Controls.Add(this.lnkWorkflowAuthor);
            this.Name = "AuthorListDMParts";
            ChangeWndCondition(showLink);
        }

        /// <summary>リンクの表示・非表示を切り替えます</summary>
        /// <param name="showLink">リンクを表示するか（オプション画面のとき）</param>
        public void ChangeWndCondition(bool showLink)
        {
            this.lnkWorkflowAuthor.Visible = showLink;
        }

        private void lnkWorkflowAuthor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The control, not the link label, is the sender, and the link's event arguments pass
            // through unchanged. With no handler attached, the click does nothing.
            if (LinkClickAuthor != null)
                LinkClickAuthor(this, e);
        }
    }
}
