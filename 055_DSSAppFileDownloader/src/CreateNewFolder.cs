/*
 * Shows a modal dialog that asks for a new folder name under a parent tray folder. It returns the
 * trimmed name through NewFolderName. Each keystroke strips characters that
 * FolderNameAndPathChecker rejects, and OK is enabled only while non-blank text remains. Clicking
 * OK checks the length of the full path, the characters and duplicates among the parent's
 * children, and closes with DialogResult.OK only if all three pass. PearentFolder must be assigned
 * before OK is clicked, because these checks read the parent's FolderPath and ChildFolderList.
 */
namespace DSS.App.FileDownloader
{
    using System;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using GlossaryLibrary;

    public partial class CreateNewFolder : Form
    {
        /// <summary>
        /// 親フォルダ
        /// </summary>
        private DictationTrayFolder parentFolder;
        /// <summary>
        /// Write-only: the dialog reads the parent for validation but never hands it back to
        /// callers.
        /// </summary>
        public DictationTrayFolder PearentFolder
        {
            set { parentFolder = value; }
        }
        /// <summary>
        /// フォルダ名
        /// </summary>
        private string folderName = string.Empty;
        public CreateNewFolder()
        {
            // Must run before the Glossary lookups below, which overwrite the texts of controls
            // created here.
            InitializeComponent();

            // 画面用語の設定
            this.Text = Glossary.GetString(2007);
            this.OKButton.Text = Glossary.GetString(1001);
            this.cancelButton.Text = Glossary.GetString(1002);

            // 2007	新規作成
            // 1001	＆OK
            // 1002	＆キャンセル
            // 3202	フォルダ名：
            nameLabel.Text = Glossary.GetString(3202);
        }
        /// <summary>
        /// テキストボックスにテキストが入ったか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void folderNameTextBox_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;

            // フォルダ名禁則チェック
            TextBoxChanged(tb);

            // 名称が入っていて、禁則ではない場合
            this.OKButton.Enabled = ExistsText(tb);
        }
        /// <summary>
        /// 新規フォルダ名
        /// </summary>
        public string NewFolderName
        {
            // Stays an empty string until OK passes validation, so a cancelled dialog yields
            // string.Empty.
            get { return this.folderName; }
        }
        /// <summary>
        /// OKクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // フォルダ名と判定結果メッセージ
            string newFolderName = folderNameTextBox.Text.Trim();
            int messageID;

            // 有効なフォルダ名か
            bool validResult = this.IsValidFolderName(newFolderName, out messageID);
            // On failure the dialog stays open so the user can correct the name.
            if (!validResult)
            {
                // メッセージがある場合はメッセージ表示
                if (messageID != -1)
                {
                    MessageBox.ShowError(Glossary.GetString(messageID));
                }
                return;
            }
            this.folderName = newFolderName;
            // Setting DialogResult before Close makes ShowDialog return OK to the caller.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// キャンセルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The designer gives cancelButton DialogResult.Cancel, so closing here returns Cancel.
            // Esc reaches this handler too, because the button is the form's CancelButton.
            this.Close();
        }

        /// <summary>
        /// テキストボックスが入力されたときのイベント処理
        /// </summary>
        /// <param name="textbox">テキストボックス</param>
        private void TextBoxChanged(TextBox textbox)
        {
            if (textbox.TextLength > 0)
            {
                if (!FolderNameAndPathChecker.IsValidName(textbox.Text, false))
                {
                    // Replacing Text re-raises TextChanged and moves the caret, so the caret is
                    // put back one place left, as if the just-typed character was the one removed.
                    // For example, typing "ab?" with the caret at 3 leaves "ab" with the caret at
                    // 2.
                    int cursorPosition = textbox.SelectionStart;
                    textbox.Text = FolderNameAndPathChecker.RemoveInvalidChar(textbox.Text);
                    textbox.SelectionStart = cursorPosition - 1;
                }
            }
        }

        /// <summary>
        /// 　指定フォルダ名が有効なフォルダ名か確認する
        /// </summary>
        /// <param name="folderName">指定フォルダ名</param>
        /// <param name="messageID">エラーメッセージのID</param>
        /// <returns>true:有効、false:無効</returns>
        private bool IsValidFolderName(string folderName, out int messageID)
        {
            // メッセージID初期化
            messageID = -1;

            // フルパスをチェックするためフルパスを作る
            string folderPath = System.IO.Path.Combine(parentFolder.FolderPath, folderName);

            // フォルダパス長チェック
            if (FolderNameAndPathChecker.IsFolderPathTooLong(folderPath))
            {
                // パスが長すぎます
                messageID = 80014;
                // Length is checked on the combined path before the name itself, so a long parent
                // path can reject even a short name.
                return false;
            }

            // 文字の種類をチェック
            if (!FolderNameAndPathChecker.IsValidName(folderName, true))
            {
                // No message ID is set here, so OKButton_Click shows nothing of its own for this
                // case.
                return false;
            }

            // フォルダ名の重複チェック
            if (FolderNameAndPathChecker.ExistsFolderName(folderName, this.parentFolder, this.parentFolder.ChildFolderList))
            {
                // 同じ名称のフォルダが存在します。
                messageID = 80009;
                // Duplicates are looked up among the parent's ChildFolderList.
                return false;
            }

            return true;
        }

        /// <summary>
        /// テキストボックスに文字が入っているか
        /// </summary>
        /// <param name="textbox"></param>
        /// <returns></returns>
        private bool ExistsText(TextBox textbox)
        {
            // Whitespace-only text counts as empty, which matches the Trim in OKButton_Click, so
            // OK can never submit a blank name.
            if (textbox.Text.Trim().Length > 0)
            {
                return true;
            }

            return false;
        }
    }
}
