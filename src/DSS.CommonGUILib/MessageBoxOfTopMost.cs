using System.Windows.Forms;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// A message box that stays above every other window, for messages of work that runs
    /// without a window of its own.
    /// </summary>
    public static class MessageBoxOfTopMost
    {
        public static DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (Form owner = new Form())
            {
                owner.TopMost = true;
                owner.ShowInTaskbar = false;
                owner.StartPosition = FormStartPosition.CenterScreen;
                owner.Size = new System.Drawing.Size(1, 1);
                owner.Opacity = 0;
                owner.Show();
                return MessageBox.Show(owner, text, caption, buttons, icon);
            }
        }
    }
}
