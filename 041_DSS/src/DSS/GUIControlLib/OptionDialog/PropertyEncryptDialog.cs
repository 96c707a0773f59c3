/*
 * Asks for a password twice and hands it to the owner through Password once both entries match and
 * are non-empty. The OK button and Enter in either text box run the same check. Success shows a
 * message, stores the text and sets DialogResult.OK. Failure shows the error message and leaves
 * the dialog open with Password unchanged.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// ユーザ─定義─プロパティのロック機能で使用されるパスワードダイアログクラス。
    /// </summary>
    public partial class PropertyEncryptDialog : DialogForm
    {
        #region フィールド
        /// <summary>
        /// ダイアログのタイトル文字列。
        /// </summary>
        private string titleText;

        /// <summary>
        /// 新しいパスワード欄のラベル名。
        /// </summary>
        private string newPasswordLabel;

        /// <summary>
        /// 確認パスワード欄のラベル名。
        /// </summary>
        private string confirmLabel;

        /// <summary>
        /// 取消ボタンのキャプション。
        /// </summary>
        private string cancelText;

        /// <summary>
        /// OKボタンのキャプション。
        /// </summary>
        private string okText;

        /// <summary>
        /// エラーを示す文字列。
        /// </summary>
        private string errorText;

        /// <summary>
        /// エラーを指定するタイトル。
        /// </summary>
        private string dictationText;

        /// <summary>
        /// ロック用パスワード。
        /// </summary>
        private string _strPassword;
        #endregion
        #region プロパティ
        /// <summary>
        /// ロック用パスワードを設定・取得する変数。
        /// </summary>
        public string Password
        {
            get
            {
                return this._strPassword;
            }
            set
            {
                this._strPassword = value;
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public PropertyEncryptDialog()
        { 
            InitializeComponent();
            // This must follow InitializeComponent, because it writes captions into the controls
            // that call creates.
            this.InitializeEncryptionPasswordDialogComponent();
        }
        #region 初期化

        /// <summary>
        /// 暗号化ダイアログを初期化します。
        /// </summary>
        private void InitializeEncryptionPasswordDialogComponent()
        {
            // These strings are kept in fields because _btnOK_Click reuses okText, errorText and
            // dictationText for its message boxes.
            this.titleText = Glossary.GetString(1914);
            this.newPasswordLabel = Glossary.GetString(1027);
            this.confirmLabel = Glossary.GetString(1979);
            this.cancelText = Glossary.GetString(3030);
            this.okText = Glossary.GetString(3029);
            this.errorText = Glossary.GetString(1028);
            this.dictationText = Glossary.GetString(1017);

            this.Text = titleText;
            this.passWordLabel.Text = newPasswordLabel;
            this.confirmPasswordLabel.Text = confirmLabel;
            this.okButton.Text = okText;
            this.cancelButton.Text = cancelText;
        }
        #endregion
        #region イベントメソッド

        /// <summary>
        /// OKボタンのイベントメソッド。
        /// </summary>
        private void _btnOK_Click(object sender, EventArgs e)
        {
            // パスワードが入力されているかをチェックする
            if (!string.IsNullOrEmpty(this.passwordText.Text)
                && this.confirmPasswordText.Text == this.passwordText.Text)
            {
                // okText is the message body here, shown under the dictationText title.
                MessageBox.Show(okText, dictationText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Password is assigned only on this path, so after Cancel it keeps whatever the
                // owner set.
                this.Password = this.passwordText.Text;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // DialogResult stays None, so the dialog remains open for another try.
                MessageBox.Show(errorText, dictationText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// テキストボックス上でリターンキーを押すとOKボタンが実行されるイベントメソッド。
        /// </summary>
        private void _txtTextBox_Keydown(object sender, KeyEventArgs e)
        {
            // No AcceptButton is set on this form, so Enter is routed here by hand. The
            // KeyEventArgs is passed on as the click's EventArgs, which the handler does not read.
            if (e.KeyCode == Keys.Enter && this.okButton.Enabled == true)
            {
                _btnOK_Click(sender, e);
            }
        }
        #endregion
    }
}
