/*
 * A modal password-change dialog with three masked boxes: old, new and confirmation. The
 * constructor fixes the stored current password, a character class and the length limits. Each
 * TextChanged handler filters its box by that class, and the new and confirm handlers also
 * recompute whether OK is enabled from the minimum length. The OK click runs its checks in order:
 * old against stored, new non-empty, new equal to confirm, then the optional
 * PinCodeSettingFunction. It stops at the first failure with an error box, and only when all pass
 * does it set DialogResult.OK, after which GetNewPassword and GetOldPassword return the entered
 * text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib
{
    public class ChangePasswordDialog : Form
    {
        /// <summary>
        /// Selects the filter that AdjustInputString applies; All applies none.
        /// </summary>
        public enum InputType
        {
            NumberOnly = 0,
            AlphabetOnly = 1,
            NumAlphabetOnly = 2,
            All = 3,
        }
        /// <summary>
        /// Stays 0 unless the constructor gets a positive minLimit. At 0 the OK button is enabled
        /// even with empty boxes, which leaves the empty new password to be caught by the OK click.
        /// </summary>
        private int minPasswordLength;

        private IContainer components;
        private Label OldPasswordLabel;
        private TextBox OldPasswordText;
        private TextBox NewPasswordText;
        private Label NewPasswordLabel;
        private TextBox ConfirmPasswordText;
        private Label ConfirmPasswordLabel;
        private Button OKButton;
        private Button ButtonCancel;

        /// <summary>
        /// An optional hook, called with the old and new passwords as the last OK check. Returning
        /// false keeps the dialog open and shows the same message as an old-password mismatch.
        /// </summary>
        public Func<string, string, bool> PinCodeSettingFunction { set { pinCodeSettingFunction = value; } }

        private void InitializeUserComponent()
        {
            this.Text = DSS.GUIResourceLib.Glossary.GetString(1914);

            OldPasswordLabel.Text = DSS.GUIResourceLib.Glossary.GetString(1917);
            NewPasswordLabel.Text = DSS.GUIResourceLib.Glossary.GetString(1916);
            ConfirmPasswordLabel.Text = DSS.GUIResourceLib.Glossary.GetString(1915);

            OKButton.Text = DSS.GUIResourceLib.Glossary.GetString(3029);
            ButtonCancel.Text = DSS.GUIResourceLib.Glossary.GetString(3030);
        }

        /// <summary>
        /// When empty, the old-password box is not compared at OK.
        /// </summary>
        private string prevPassword = "";
        private InputType inputStringType = InputType.All;
        private Func<string,string,bool> pinCodeSettingFunction;


        /// <summary>
        /// 変更前のパスワードを指定する必要はありません。
        /// パスワードが空で直接変更可能。
        /// </summary>
        public ChangePasswordDialog(string nowPassword, InputType inputLimit, int maxLimit, int minLimit)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the labels and buttons this method
            // titles.
            InitializeUserComponent();

            this.prevPassword = nowPassword;
            this.inputStringType = inputLimit;

            // A non-positive maxLimit leaves the TextBox default MaxLength in place.
            if (maxLimit > 0)
            {
                OldPasswordText.MaxLength = maxLimit;
                NewPasswordText.MaxLength = maxLimit;
                ConfirmPasswordText.MaxLength = maxLimit;
            }
            if (minLimit > 0)
            {
                this.minPasswordLength = minLimit;
            }
            Log.Output(Log.LogType.Info
                , "ChangePasswordDialog"
                , "ChangePasswordDialog"
                , "コンストラクタがコールされた");
        }

        /// <summary>
        /// 変更後パスワードを参照。
        /// </summary>
        /// <returns></returns>
        public string GetNewPassword()
        {
            return NewPasswordText.Text;
        }
        /// <summary>
        /// 変更前パスワードを参照。
        /// </summary>
        /// <returns></returns>
        public string GetOldPassword()
        {
            return OldPasswordText.Text;
        }

        /// <summary>
        /// Called from all three TextChanged handlers. For All no branch matches, so the text is
        /// left untouched.
        /// </summary>
        private void AdjustInputString(TextBox inputTextBox)
        {
            //構成文字の制限をします
            if(inputStringType == InputType.NumberOnly)
            {
                AdjustOnlyNumString(inputTextBox);
            }
            else if(inputStringType == InputType.AlphabetOnly)
            {
                AdjustOnlyAlphabetString(inputTextBox);
            }
            else if(inputStringType == InputType.NumAlphabetOnly)
            {
                AdjustOnlyNumAlphabetString(inputTextBox);
            }
        }

        private void SetNewString(TextBox inputTextBox,string newString,int newSelectStart)
        {
            // Writing Text resets the caret, so the box is rewritten only when filtering changed
            // something, and the caret is then placed at the adjusted position with nothing
            // selected. The write raises TextChanged again, so the filter reruns on the shorter
            // text.
            if(inputTextBox.Text.CompareTo(newString) != 0)
            {
                inputTextBox.Text = newString;
                inputTextBox.SelectionStart = newSelectStart;
                inputTextBox.SelectionLength = 0;
            }
        }

        private void AdjustOnlyNumString(TextBox inputTextBox)
        {
            int selectStart = inputTextBox.SelectionStart;
            string newString = inputTextBox.Text;

            // Removing a character shifts the rest left and moves the caret back one if it sat
            // after that character. For "12a3" with the caret at 4, the 'a' at index 2 is removed,
            // giving "123" with the caret at 3.
            for (int checkCharPos = 0; checkCharPos < newString.Length; checkCharPos++)
            {
                char checkChar = newString[checkCharPos];
                if (!CheckNumChar(checkChar))
                {
                    newString = newString.Remove(checkCharPos, 1);
                    if (selectStart > checkCharPos)
                    {
                        selectStart--;
                    }
                }
            }
            SetNewString(inputTextBox, newString, selectStart);
        }
        private void AdjustOnlyAlphabetString(TextBox inputTextBox)
        {
            int selectStart = inputTextBox.SelectionStart;
            string newString = inputTextBox.Text;

            // The same scan as AdjustOnlyNumString, using the letter test instead.
            for (int checkCharPos = 0; checkCharPos < newString.Length; checkCharPos++)
            {
                char checkChar = newString[checkCharPos];
                if (!CheckAlpahbelChar(checkChar))
                {
                    newString = newString.Remove(checkCharPos, 1);
                    if (selectStart > checkCharPos)
                    {
                        selectStart--;
                    }
                }
            }
            SetNewString(inputTextBox, newString, selectStart);
        }
        private void AdjustOnlyNumAlphabetString(TextBox inputTextBox)
        {
            int selectStart = inputTextBox.SelectionStart;
            string newString = inputTextBox.Text;

            for (int checkCharPos = 0; checkCharPos < newString.Length; checkCharPos++)
            {
                char checkChar = newString[checkCharPos];
                // A character is kept if it passes either the digit test or the letter test.
                if (!CheckNumChar(checkChar) && !CheckAlpahbelChar(checkChar))
                {
                    newString = newString.Remove(checkCharPos, 1);
                    if (selectStart > checkCharPos)
                    {
                        selectStart--;
                    }
                }
            }
            SetNewString(inputTextBox, newString, selectStart);
        }

        private bool CheckNumChar(char checkChar)
        {
            bool isOK = true;

            // Only ASCII '0' to '9' pass; full-width digits fall outside the range and fail.
            if (checkChar < '0' || '9' < checkChar)
            {
                isOK = false;
            }
            return isOK;
        }
        private bool CheckAlpahbelChar(char checkChar)
        {
            bool isOK = true;

            // Only ASCII A to Z and a to z pass; accented and non-Latin letters fail.
            if ((checkChar < 'a' || 'z' < checkChar) &&
                (checkChar < 'A' || 'Z' < checkChar))
            {
                isOK = false;
            }
            return isOK;
        }

        private void OKBtnEnableSetting()
        {
            bool okBtnEnable = false;
            // The old password's length plays no part; both the new and the confirmation box must
            // reach the minimum.
            if (NewPasswordText.Text.Length >= this.minPasswordLength &&
                ConfirmPasswordText.Text.Length >= this.minPasswordLength)
            {
                okBtnEnable = true;
            }
            OKButton.Enabled = okBtnEnable;
        }

        private void ChangePasswordDialog_Load(object sender, EventArgs e)
        {
            // Sets the initial OK state, since the designer leaves OK enabled.
            OKBtnEnableSetting();
        }

        /// <summary>
        /// Only filters, because whether OK is enabled does not depend on this box.
        /// </summary>
        private void OldPasswordText_TextChanged(object sender, EventArgs e)
        {
            //構成文字の制限をします
            AdjustInputString(OldPasswordText);
        }

        private void NewPasswordText_TextChanged(object sender, EventArgs e)
        {
            AdjustInputString(NewPasswordText);
            OKBtnEnableSetting();
        }

        private void ConfirmPasswordText_TextChanged(object sender, EventArgs e)
        {
            AdjustInputString(ConfirmPasswordText);
            OKBtnEnableSetting();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            //前パスワードを照合
            if (this.prevPassword.Length > 0)
            {
                // Checked only when a current password was supplied to the constructor.
                if (OldPasswordText.Text.CompareTo(this.prevPassword) != 0)
                {
                    MessageBox.Show(Glossary.GetString(2035)
                        , Glossary.GetString(1028)
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error
                        );
                    return;
                }
            }
            //変更後パスワードは必須
            if (NewPasswordText.Text.Length <= 0)
            {
                // Needed because minPasswordLength can be 0, which lets OK be clicked with an
                // empty new password.
                MessageBox.Show(String.Format(Glossary.GetString(2027), Glossary.GetString(1916))
                        , Glossary.GetString(1028)
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error
                        );
                return;
            }
            //変更後パスワードと確認を照合
            if (NewPasswordText.Text.CompareTo(ConfirmPasswordText.Text) != 0)
            {
                MessageBox.Show(Glossary.GetString(2036)
                        , Glossary.GetString(1028)
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error
                        );
                return;
            }
            // Runs only after the local checks pass, so the hook never receives an empty or
            // unconfirmed new password.
            if (pinCodeSettingFunction != null)
            {
                if (!pinCodeSettingFunction(OldPasswordText.Text, NewPasswordText.Text))
                {
                    MessageBox.Show(Glossary.GetString(2035)
                        , Glossary.GetString(1028)
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error
                        );
                    return;
                }
            }

            this.DialogResult = DialogResult.OK;
            return;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. All three boxes mask input with '*', and Cancel carries
        /// DialogResult.Cancel, so Escape or a click on it closes the dialog without any of the OK
        /// checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.OldPasswordLabel = new Label();
            this.OldPasswordText = new TextBox();
            this.NewPasswordText = new TextBox();
            this.NewPasswordLabel = new Label();
            this.ConfirmPasswordText = new TextBox();
            this.ConfirmPasswordLabel = new Label();
            this.OKButton = new Button();
            this.ButtonCancel = new Button();
            this.SuspendLayout();
            // 
            // OldPasswordLabel
            // 
            this.OldPasswordLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.OldPasswordLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.OldPasswordLabel.Location = new Point(12, 15);
            this.OldPasswordLabel.Name = "OldPasswordLabel";
            this.OldPasswordLabel.Size = new Size(200, 15);
            this.OldPasswordLabel.TabIndex = 0;
            this.OldPasswordLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // OldPasswordText
            // 
            this.OldPasswordText.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.OldPasswordText.Location = new Point(218, 12);
            this.OldPasswordText.Name = "OldPasswordText";
            this.OldPasswordText.PasswordChar = '*';
            this.OldPasswordText.Size = new Size(124, 21);
            this.OldPasswordText.TabIndex = 1;
            this.OldPasswordText.TextChanged += new EventHandler(this.OldPasswordText_TextChanged);
            // 
            // NewPasswordText
            // 
            this.NewPasswordText.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.NewPasswordText.Location = new Point(218, 41);
            this.NewPasswordText.Name = "NewPasswordText";
            this.NewPasswordText.PasswordChar = '*';
            this.NewPasswordText.Size = new Size(124, 21);
            this.NewPasswordText.TabIndex = 3;
            this.NewPasswordText.TextChanged += new EventHandler(this.NewPasswordText_TextChanged);
            // 
            // NewPasswordLabel
            // 
            this.NewPasswordLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.NewPasswordLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.NewPasswordLabel.Location = new Point(12, 44);
            this.NewPasswordLabel.Name = "NewPasswordLabel";
            this.NewPasswordLabel.Size = new Size(200, 15);
            this.NewPasswordLabel.TabIndex = 2;
            this.NewPasswordLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ConfirmPasswordText
            // 
            this.ConfirmPasswordText.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ConfirmPasswordText.Location = new Point(218, 69);
            this.ConfirmPasswordText.Name = "ConfirmPasswordText";
            this.ConfirmPasswordText.PasswordChar = '*';
            this.ConfirmPasswordText.Size = new Size(124, 21);
            this.ConfirmPasswordText.TabIndex = 5;
            this.ConfirmPasswordText.TextChanged += new EventHandler(this.ConfirmPasswordText_TextChanged);
            // 
            // ConfirmPasswordLabel
            // 
            this.ConfirmPasswordLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ConfirmPasswordLabel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ConfirmPasswordLabel.Location = new Point(12, 72);
            this.ConfirmPasswordLabel.Name = "ConfirmPasswordLabel";
            this.ConfirmPasswordLabel.Size = new Size(200, 15);
            this.ConfirmPasswordLabel.TabIndex = 4;
            this.ConfirmPasswordLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // OKButton
            // 
            this.OKButton.AutoSize = true;
            this.OKButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.OKButton.Location = new Point(178, 106);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(80, 23);
            this.OKButton.TabIndex = 6;
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.AutoSize = true;
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ButtonCancel.Location = new Point(262, 106);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new Size(80, 23);
            this.ButtonCancel.TabIndex = 7;
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ChangePasswordDialog
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new Size(354, 141);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.ConfirmPasswordText);
            this.Controls.Add(this.ConfirmPasswordLabel);
            this.Controls.Add(this.NewPasswordText);
            this.Controls.Add(this.NewPasswordLabel);
            this.Controls.Add(this.OldPasswordText);
            this.Controls.Add(this.OldPasswordLabel);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePasswordDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.ChangePasswordDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
