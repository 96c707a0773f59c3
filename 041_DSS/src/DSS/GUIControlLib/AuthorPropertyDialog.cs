/*
 * A modal dialog that collects an author ID and a priority level, and checks them before it closes
 * with OK. The caller can fill AuthorID, PriorityLevel and AuthorIDList before showing it. The OK
 * button starts disabled and becomes enabled once the ID box holds text. Each edit to the ID box
 * goes through StringCheck.CheckVer3AuthorIDString, and the corrected text is written back when it
 * differs. The OK click rejects an empty ID, or one already in AuthorIDList, before it sets
 * DialogResult.OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
    public class AuthorPropertyDialog : DSS.GUIControlLib.OptionDialog.DialogForm
    {
        /// <summary>
        /// IDs that the new one must not match. ArrayList.Contains compares with Equals, so a
        /// string entry matches only exactly, case included. Null skips the duplicate check.
        /// </summary>
        private ArrayList _arrAuthorID;

        private IContainer components;
        private Label lblPriorityLevel;
        private Label lblAuthorID;
        private TextBox AuthorIDText;
        private NumericUpDown PriorityLevelUpDown;
        private Button OKButton;
        private Button cancelButton;

        public string AuthorID
        {
            set { AuthorIDText.Text = value; }
            get { return AuthorIDText.Text; }
        }

        public int PriorityLevel
        {
            // The range is 0 to 15 with a default of 7, set in InitializeComponent. NumericUpDown
            // throws ArgumentOutOfRangeException for a value outside it.
            set { PriorityLevelUpDown.Value = value; }
            get { return (int)PriorityLevelUpDown.Value; }
        }

        public ArrayList AuthorIDList
        {
            set { _arrAuthorID = value; }
            get { return _arrAuthorID; }
        }

        public AuthorPropertyDialog()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the controls this method titles.
            UserInitializeComponent();

            Log.Output(Log.LogType.Info
                , "AuthorPropertyDialog"
                , "AuthorPropertyDialog"
                , "コンストラクタがコールされた");
        }

        private void UserInitializeComponent()
        {
            Text = DSS.GUIResourceLib.Glossary.GetString(1904);

            lblAuthorID.Text = DSS.GUIResourceLib.Glossary.GetString(1004) + ":";

            lblPriorityLevel.Text = DSS.GUIResourceLib.Glossary.GetString(1109) + ":";

            OKButton.Text = DSS.GUIResourceLib.Glossary.GetString(3029);
            cancelButton.Text = DSS.GUIResourceLib.Glossary.GetString(3030);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if (AuthorID == "")
            {
                MessageBox.Show(String.Format(DSS.GUIResourceLib.Glossary.GetString(1281)
                                            , DSS.GUIResourceLib.Glossary.GetString(1004))
                                , Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (_arrAuthorID != null)
            {
                if (_arrAuthorID.Contains(AuthorID))
                {
                    MessageBox.Show(String.Format(DSS.GUIResourceLib.Glossary.GetString(1551)
                                                , DSS.GUIResourceLib.Glossary.GetString(1004))
                                   , Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // Setting DialogResult closes the modal dialog. The early returns above keep it open
            // so the ID can be corrected.
            DialogResult = DialogResult.OK;
        }

        private void AuthorIDText_TextChanged(object sender, EventArgs e)
        {
            // The caret position is passed so the check can return a corrected string together
            // with the caret and selection that belong in it.
            StringCheck.CheckStringResult result = StringCheck.CheckVer3AuthorIDString(AuthorIDText.Text, AuthorIDText.SelectionStart);

            // Writing back only on a difference keeps the user's caret. The assignment raises
            // TextChanged again, so this handler reruns on the corrected text.
            if (result.resultCheckStr.CompareTo(AuthorIDText.Text) != 0)
            {
                AuthorIDText.Text = result.resultCheckStr;
                AuthorIDText.SelectionStart = result.resultSelectStart;
                AuthorIDText.SelectionLength = result.resultSelectLen;
            }

            // InitializeComponent leaves OK disabled, and this line is what enables it once the
            // box holds text.
            OKButton.Enabled = string.IsNullOrEmpty(AuthorIDText.Text) ? false : true;
        }

        private void PriorityLevelUpDown_Leave(object sender, EventArgs e)
        {
            // Rewrites the displayed text from the current Value when focus leaves the control.
            if (sender is NumericUpDown)
            {
                ((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblPriorityLevel = new Label();
            this.lblAuthorID = new Label();
            this.AuthorIDText = new TextBox();
            this.PriorityLevelUpDown = new NumericUpDown();
            this.OKButton = new Button();
            this.cancelButton = new Button();
            ((ISupportInitialize)(this.PriorityLevelUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPriorityLevel
            // 
            this.lblPriorityLevel.AutoSize = true;
            this.lblPriorityLevel.Location = new Point(12, 49);
            this.lblPriorityLevel.Name = "lblPriorityLevel";
            this.lblPriorityLevel.Size = new Size(86, 15);
            this.lblPriorityLevel.TabIndex = 2;
            this.lblPriorityLevel.Text = "lblPriorityLevel";
            // 
            // lblAuthorID
            // 
            this.lblAuthorID.AutoSize = true;
            this.lblAuthorID.Location = new Point(12, 19);
            this.lblAuthorID.Name = "lblAuthorID";
            this.lblAuthorID.Size = new Size(98, 15);
            this.lblAuthorID.TabIndex = 0;
            this.lblAuthorID.Text = "lblAuthorIDLabel";
            // 
            // AuthorIDText
            // 
            this.AuthorIDText.Location = new Point(140, 16);
            this.AuthorIDText.MaxLength = 16;
            this.AuthorIDText.Name = "AuthorIDText";
            this.AuthorIDText.Size = new Size(200, 21);
            this.AuthorIDText.TabIndex = 1;
            this.AuthorIDText.TextChanged += new EventHandler(this.AuthorIDText_TextChanged);
            // 
            // PriorityLevelUpDown
            // 
            this.PriorityLevelUpDown.Location = new Point(140, 47);
            this.PriorityLevelUpDown.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.PriorityLevelUpDown.Name = "PriorityLevelUpDown";
            this.PriorityLevelUpDown.Size = new Size(81, 21);
            this.PriorityLevelUpDown.TabIndex = 3;
            this.PriorityLevelUpDown.Value = new decimal(new int[] { 7, 0, 0, 0 });
            this.PriorityLevelUpDown.Leave += new EventHandler(this.PriorityLevelUpDown_Leave);
            // 
            // OKButton
            // 
            this.OKButton.Enabled = false;
            this.OKButton.Location = new Point(183, 86);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 23);
            this.OKButton.TabIndex = 4;
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(265, 86);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // AuthorPropertyDialog
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(354, 121);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.PriorityLevelUpDown);
            this.Controls.Add(this.AuthorIDText);
            this.Controls.Add(this.lblAuthorID);
            this.Controls.Add(this.lblPriorityLevel);
            this.Name = "AuthorPropertyDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)(this.PriorityLevelUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
