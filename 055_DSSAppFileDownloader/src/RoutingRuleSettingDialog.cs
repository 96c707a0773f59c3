/*
 * Runs a modal dialog for editing one download routing rule, made of an author ID, a worktype ID
 * and a folder picked through FolderSelectDialog. The constructor fills the fields from the rule
 * and takes the rule out of the registered list, so that the duplicate check on OK does not match
 * the rule against itself. Each keystroke in an ID box runs a validator that strips disallowed
 * characters and then calls ValidateString, which trims the text to a byte limit under
 * Encoding.Default and keeps the caret in place. The IDs are written into the rule only after the
 * duplicate check passes, but the folder ID is written as soon as a folder is picked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
    public class RoutingRuleSettingDialog : Form
    {
        /// <summary>
        /// Byte limit for the author ID, measured with Encoding.Default by ValidateString.
        /// </summary>
        private const int AuthorIDMaxByte = 16;

        private const int WorktypeIDMaxByte = 16;

        /// <summary>
        /// Result of the validators: the cleaned text plus the caret position and selection length
        /// to restore in the text box; the validators shown always return a length of 0.
        /// </summary>
        public struct ValidatedString
        {
            public string Text;
            public int SelectedStartPosition;
            public int SelectedLength;

            public ValidatedString(string text, int selectedStartPosition, int selectedLength)
            {
                this.Text = text;
                this.SelectedStartPosition = selectedStartPosition;
                this.SelectedLength = selectedLength;
            }
        }

        /// <summary>
        /// Rule being edited and returned through Rule; SpecificFolderID changes when a folder is
        /// picked, the IDs only on OK.
        /// </summary>
        private ConfigXml.RoutingRuleInfo rule;

        private ConfigBase configXml;

        /// <summary>
        /// Rules that a new author/worktype pair must not duplicate.
        /// </summary>
        private List<ConfigXml.RoutingRuleInfo> registeredRuleList;

        public ConfigXml.RoutingRuleInfo Rule
        {
            get { return this.rule; }
        }

        public RoutingRuleSettingDialog(ConfigXml.RoutingRuleInfo rule, ConfigBase configXml)
        {
            this.configXml = configXml;

            InitializeComponent();

            this.Text = Glossary.GetString(4201);
            this.descriptionLabel.Text = Glossary.GetString(4202);
            this.authorIDLabel.Text = Glossary.GetString(2014, 1010);
            this.worktypeIDLabel.Text = Glossary.GetString(2015, 1010);
            this.folderLabel.Text = Glossary.GetString(4203);
            this.referenceButton.Text = Glossary.GetString(3103);
            this.okButton.Text = Glossary.GetString(1001);
            this.cancelButton.Text = Glossary.GetString(1002);

            this.rule = rule;

            // The edited rule is removed here, so keeping its current IDs unchanged does not trip
            // the duplicate warning.
            this.registeredRuleList = this.configXml.AdvancedDownlaodRoutingRuleList;            
            this.registeredRuleList.Remove(rule);

            this.authorIDTextBox.Text = this.rule.AuthorID;
            this.worktypeIDTextBox.Text = this.rule.WorktypeID;
            // If the folder path lookup throws, the error is logged and the box stays empty, which
            // keeps OK disabled until a folder is picked again.
            if (!String.IsNullOrEmpty(this.rule.SpecificFolderID))
            {
                try
                {
                    this.folderTextBox.Text = this.configXml.GetAliasFolderPath(this.rule.SpecificFolderID);
                }
                catch (Exception ex)
                {
                    FileDownloader.DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "Exception", ex);
                    this.folderTextBox.Text = String.Empty;
                }
            }

            this.ChangeOKButtonEnabled();
        }

        /// <summary>
        /// OK needs a folder plus at least one ID; for example author "AB", empty worktype and a
        /// folder enables it, while two IDs with no folder do not.
        /// </summary>
        private void ChangeOKButtonEnabled()
        {
            if (!String.IsNullOrEmpty(this.folderTextBox.Text) &&
                (!String.IsNullOrEmpty(this.authorIDTextBox.Text) || !String.IsNullOrEmpty(this.worktypeIDTextBox.Text)))
            {
                this.okButton.Enabled = true;
            }
            else
            {
                this.okButton.Enabled = false;
            }
        }

        /// <summary>
        /// Uppercases the text and keeps only A-Z, 0-9 and '_', then applies the 16-byte limit.
        /// Each removal before the caret moves the caret back one: "a-b" with caret 3 becomes "AB"
        /// with caret 2.
        /// </summary>
        public ValidatedString ValidateAuthorID(string text, int selectedStartPosition)
        {
            if (String.IsNullOrEmpty(text))
            {
                return new ValidatedString(text, selectedStartPosition, 0);
            }

            // 大文字のみにする
            string validText = text.ToUpper();

            // 半角英数文字、アンダーバー以外の文字を除去する
            for (int i = 0; i < validText.Length; i++)
            {
                if (((validText[i] >= 'A') && (validText[i] <= 'Z')) == false)
                {
                    if (((validText[i] >= '0') && (validText[i] <= '9')) == false)
                    {
                        if (validText[i] != '_')
                        {
                            validText = validText.Remove(i, 1);
                            if (i < selectedStartPosition)
                            {
                                selectedStartPosition--;
                            }
                            // Stepping back re-checks the character that shifted into index i
                            // after the removal.
                            i--;
                        }
                    }
                }
            }

            // 指定されたバイト数以下になるようにする
            ValidatedString validatedString = this.ValidateString(validText, selectedStartPosition, AuthorIDMaxByte);

            return validatedString;
        }

        /// <summary>
        /// When the text is over maxByte, it keeps everything after the caret and cuts characters
        /// from just before the caret, which is where typing usually lands. For 17 ASCII
        /// characters, caret 5 and limit 16, the 12 bytes after the caret are kept, 4 of the first
        /// 5 characters fit, and the result is 16 characters with caret 4.
        /// </summary>
        public ValidatedString ValidateString(string text, int selectedStartPosition, int maxByte)
        {
            if (String.IsNullOrEmpty(text))
            {
                return new ValidatedString(text, selectedStartPosition, 0);
            }

            // 指定されたバイト数以下になるようにする
            string validText = text;
            byte[] targetTextBytes = Encoding.Default.GetBytes(text);
            if (targetTextBytes.Length > maxByte)
            {
                if (selectedStartPosition == 0)
                {
                    // A caret at 0 is treated as being at the end, so the cut falls on the tail of
                    // the text.
                    selectedStartPosition = text.Length;
                }
                string restString = text.Substring(selectedStartPosition);
                int restStringByte = Encoding.Default.GetByteCount(restString);
                string buffString = text.Substring(0, selectedStartPosition);
                int byteCount = restStringByte;
                int i;
                for (i = 0; i < buffString.Length; i++)
                {
                    int length = Encoding.Default.GetByteCount(buffString.Substring(i, 1));
                    byteCount += length;
                    if (byteCount > maxByte)
                    {
                        byteCount -= length;
                        break;
                    }
                }
                validText = buffString.Substring(0, i);
                validText += restString;
                // The caret is put back at the joint between the kept prefix and the untouched
                // rest.
                selectedStartPosition = validText.Length - restString.Length;
            }

            ValidatedString validatedString = new ValidatedString(validText, selectedStartPosition, 0);

            return validatedString;
        }

        /// <summary>
        /// Uppercases the text, trims trailing whitespace, and removes any character that encodes
        /// to more than one byte under Encoding.Default, the path-invalid characters listed below
        /// and '.'. It then applies the 16-byte limit, so "ab.c" becomes "ABC".
        /// </summary>
        public ValidatedString ValidateWorktypeID(string text, int selectedStartPosition)
        {
            if (String.IsNullOrEmpty(text))
            {
                return new ValidatedString(text, selectedStartPosition, 0);
            }

            // 大文字のみにする
            string validText = text.ToUpper();

            // 末尾のスペースを除去する
            validText = validText.TrimEnd();

            // パスに使用できない文字を削除する
            for (int i = 0; i < validText.Length; i++)
            {
                bool removeFlag = false;
                string validChar = validText.Substring(i, 1);
                byte[] byteChar = Encoding.Default.GetBytes(validChar);
                // Multi-byte characters are removed outright, so what remains measures one byte
                // per character.
                if (byteChar.Length > 1)
                {
                    removeFlag = true;
                }
                else if ((validChar[0] == '/') || (validChar[0] == '\\') || (validChar[0] == '?') ||
                            (validChar[0] == '*') || (validChar[0] == ':') || (validChar[0] == '|') ||
                            (validChar[0] == '"') || (validChar[0] == '<') || (validChar[0] == '>') ||
                            (validChar[0] == '.'))
                {
                    removeFlag = true;
                }

                if (removeFlag)
                {
                    validText = validText.Remove(i, 1);
                    if (i < selectedStartPosition)
                    {
                        selectedStartPosition--;
                    }
                    i--;
                }
            }

            // 指定されたバイト数以下になるようにする
            ValidatedString validatedString = this.ValidateString(validText, selectedStartPosition, WorktypeIDMaxByte);

            return validatedString;
        }

        /// <summary>
        /// Setting Text below raises TextChanged again; that nested pass finds the text already
        /// valid and changes nothing, so the handler does not loop.
        /// </summary>
        private void authorIDTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ValidatedString validatedString = this.ValidateAuthorID(authorIDTextBox.Text, authorIDTextBox.SelectionStart);
                // Reassigning only when validation changed something leaves the caret where the
                // user put it otherwise.
                if (validatedString.Text.CompareTo(authorIDTextBox.Text) != 0)
                {
                    authorIDTextBox.Text = validatedString.Text;
                    authorIDTextBox.SelectionStart = validatedString.SelectedStartPosition;
                    authorIDTextBox.SelectionLength = validatedString.SelectedLength;
                }

                this.ChangeOKButtonEnabled();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// Same flow as the author box, using the worktype rules.
        /// </summary>
        private void worktypeIDTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ValidatedString validatedString = this.ValidateWorktypeID(worktypeIDTextBox.Text, worktypeIDTextBox.SelectionStart);
                if (validatedString.Text.CompareTo(worktypeIDTextBox.Text) != 0)
                {
                    worktypeIDTextBox.Text = validatedString.Text;
                    worktypeIDTextBox.SelectionStart = validatedString.SelectedStartPosition;
                    worktypeIDTextBox.SelectionLength = validatedString.SelectedLength;
                }

                this.ChangeOKButtonEnabled();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// The picked folder ID is stored in the rule at once, and Cancel does not reset it; the
        /// box shows its path.
        /// </summary>
        private void referenceButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (FolderSelectDialog dialog = new FolderSelectDialog(this.configXml))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        string selectedFolderID = dialog.SelectedFolderID;

                        // ルールは保持
                        this.rule.SpecificFolderID = selectedFolderID;

                        // フォルダ名の表示
                        this.folderTextBox.Text = this.configXml.GetAliasFolderPath(selectedFolderID);

                        this.ChangeOKButtonEnabled();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// Blocks an exact author/worktype pair that another registered rule already uses. On a
        /// match it warns and keeps the dialog open without touching the rule.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // 重複チェック
                foreach (ConfigXml.RoutingRuleInfo ruleInfo in this.registeredRuleList)
                {
                    // Equals is case-sensitive, and both boxes force upper case; two empty
                    // worktypes count as equal.
                    if (ruleInfo.AuthorID.Equals(this.authorIDTextBox.Text) && ruleInfo.WorktypeID.Equals(this.worktypeIDTextBox.Text))
                    {
                        MessageBox.ShowWarning(Glossary.GetString(80034));
                        return;
                    }
                }

                this.rule.AuthorID = this.authorIDTextBox.Text;
                this.rule.WorktypeID = this.worktypeIDTextBox.Text;

                // Setting DialogResult lets the caller tell OK from Cancel once the dialog closes.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        /// <summary>
        /// The designer sets this button's DialogResult to Cancel, so closing here reports Cancel
        /// to the caller.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.ShowError(Glossary.GetFormatString(83002, ex.Message));
            }
        }

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer component container, then the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The ID boxes use CharacterCasing.Upper, the folder box is read-only
        /// so it changes only through the reference button, and AcceptButton and CancelButton map
        /// Enter and Esc to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.authorIDLabel = new System.Windows.Forms.Label();
            this.worktypeIDLabel = new System.Windows.Forms.Label();
            this.folderLabel = new System.Windows.Forms.Label();
            this.authorIDTextBox = new System.Windows.Forms.TextBox();
            this.worktypeIDTextBox = new System.Windows.Forms.TextBox();
            this.folderTextBox = new System.Windows.Forms.TextBox();
            this.referenceButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(12, 9);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(446, 35);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "description";
            // 
            // authorIDLabel
            // 
            this.authorIDLabel.AutoSize = true;
            this.authorIDLabel.Location = new System.Drawing.Point(12, 49);
            this.authorIDLabel.Name = "authorIDLabel";
            this.authorIDLabel.Size = new System.Drawing.Size(54, 15);
            this.authorIDLabel.TabIndex = 1;
            this.authorIDLabel.Text = "authorID";
            // 
            // worktypeIDLabel
            // 
            this.worktypeIDLabel.AutoSize = true;
            this.worktypeIDLabel.Location = new System.Drawing.Point(12, 75);
            this.worktypeIDLabel.Name = "worktypeIDLabel";
            this.worktypeIDLabel.Size = new System.Drawing.Size(67, 15);
            this.worktypeIDLabel.TabIndex = 2;
            this.worktypeIDLabel.Text = "worktypeID";
            // 
            // folderLabel
            // 
            this.folderLabel.AutoSize = true;
            this.folderLabel.Location = new System.Drawing.Point(12, 100);
            this.folderLabel.Name = "folderLabel";
            this.folderLabel.Size = new System.Drawing.Size(38, 15);
            this.folderLabel.TabIndex = 3;
            this.folderLabel.Text = "folder";
            // 
            // authorIDTextBox
            // 
            this.authorIDTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.authorIDTextBox.Location = new System.Drawing.Point(226, 46);
            this.authorIDTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.authorIDTextBox.Name = "authorIDTextBox";
            this.authorIDTextBox.Size = new System.Drawing.Size(201, 21);
            this.authorIDTextBox.TabIndex = 4;
            this.authorIDTextBox.TextChanged += new System.EventHandler(this.authorIDTextBox_TextChanged);
            // 
            // worktypeIDTextBox
            // 
            this.worktypeIDTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.worktypeIDTextBox.Location = new System.Drawing.Point(226, 72);
            this.worktypeIDTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.worktypeIDTextBox.Name = "worktypeIDTextBox";
            this.worktypeIDTextBox.Size = new System.Drawing.Size(201, 21);
            this.worktypeIDTextBox.TabIndex = 5;
            this.worktypeIDTextBox.TextChanged += new System.EventHandler(this.worktypeIDTextBox_TextChanged);
            // 
            // folderTextBox
            // 
            this.folderTextBox.Location = new System.Drawing.Point(226, 97);
            this.folderTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.folderTextBox.Name = "folderTextBox";
            this.folderTextBox.ReadOnly = true;
            this.folderTextBox.Size = new System.Drawing.Size(201, 21);
            this.folderTextBox.TabIndex = 6;
            // 
            // referenceButton
            // 
            this.referenceButton.Location = new System.Drawing.Point(433, 96);
            this.referenceButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.referenceButton.Name = "referenceButton";
            this.referenceButton.Size = new System.Drawing.Size(35, 23);
            this.referenceButton.TabIndex = 7;
            this.referenceButton.Text = "ref";
            this.referenceButton.UseVisualStyleBackColor = true;
            this.referenceButton.Click += new System.EventHandler(this.referenceButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(298, 134);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(82, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(386, 134);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(82, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // RoutingRuleSettingDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(480, 168);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.referenceButton);
            this.Controls.Add(this.folderTextBox);
            this.Controls.Add(this.worktypeIDTextBox);
            this.Controls.Add(this.authorIDTextBox);
            this.Controls.Add(this.folderLabel);
            this.Controls.Add(this.worktypeIDLabel);
            this.Controls.Add(this.authorIDLabel);
            this.Controls.Add(this.descriptionLabel);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RoutingRuleSettingDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RoutingRuleSettingDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created in InitializeComponent; their captions are replaced from Glossary in
        /// the constructor.
        /// </summary>
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Label authorIDLabel;
        private System.Windows.Forms.Label worktypeIDLabel;
        private System.Windows.Forms.Label folderLabel;
        private System.Windows.Forms.TextBox authorIDTextBox;
        private System.Windows.Forms.TextBox worktypeIDTextBox;
        private System.Windows.Forms.TextBox folderTextBox;
        private System.Windows.Forms.Button referenceButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
