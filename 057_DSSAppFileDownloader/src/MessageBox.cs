/*
 * Thin static wrappers that show standard Windows Forms dialogs, each with a fixed button set and
 * icon for its kind of message. Overloads without a title use the application's short name.
 */
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// This class hides System.Windows.Forms.MessageBox inside the namespace, so calls to the real
    /// dialog are written with the full name.
    /// </summary>
    public class MessageBox
    {
        /// <summary>
        /// 情報ダイアログを表示する。
        /// </summary>
        /// <param name="message">表示メッセージ</param>
        /// <param name="title">ダイアログタイトル</param>
        public static void ShowInformation(string message, string title)
        {
            // In Windows Forms, Asterisk is the same icon value as Information.
            System.Windows.Forms.MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 警告ダイアログを表示する。
        /// </summary>
        /// <param name="message">表示メッセージ</param>
        public static void ShowWarning(string message)
        {
            // The title is the executable's file description. If that lookup fails, the dialog
            // shows an empty title instead of failing.
            ShowWarning(message, ApplicationInfo.GetApplicationShortName());
        }

        /// <summary>
        /// 警告ダイアログを表示する。
        /// </summary>
        /// <param name="message">表示メッセージ</param>
        /// <param name="title">ダイアログタイトル</param>
        public static void ShowWarning(string message, string title)
        {
            System.Windows.Forms.MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// エラーダイアログを表示する。
        /// </summary>
        /// <param name="message">表示メッセージ</param>
        public static void ShowError(string message)
        {
            ShowError(message, ApplicationInfo.GetApplicationShortName());
        }

        /// <summary>
        /// エラーダイアログを表示する。
        /// </summary>
        /// <param name="message">表示メッセージ</param>
        /// <param name="title">ダイアログタイトル</param>
        public static void ShowError(string message, string title)
        {
            System.Windows.Forms.MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 質問ダイアログを表示する。
        /// </summary>
        /// <param name="message">表示メッセージ</param>
        /// <param name="owner">モーダル対象</param>
        /// <returns>操作</returns>
        public static DialogResult ShowQuestion(string message, IWin32Window owner = null)
        {
            // Uses the same title rule as ShowWarning; the default null owner gives an unowned
            // dialog.
            return ShowQuestion(message, ApplicationInfo.GetApplicationShortName(), owner);
        }

        /// <summary>
        /// 質問ダイアログを表示する。
        /// </summary>
        /// <param name="message">表示メッセージ</param>
        /// <param name="title">ダイアログタイトル</param>
        /// <param name="owner">モーダル対象</param>
        /// <returns>操作</returns>
        public static DialogResult ShowQuestion(string message, string title, IWin32Window owner = null)
        {
            DialogResult result;
            // With an owner the dialog is modal to that window; without one it uses the Show
            // overload that takes no owner. The result is DialogResult.Yes or DialogResult.No.
            if (owner == null)
            {
                result = System.Windows.Forms.MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            else
            {
                result = System.Windows.Forms.MessageBox.Show(owner, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            return result;
        }
    }
}
