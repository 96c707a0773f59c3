/*
 * Dialogs that ask for a password twice. Both text boxes share one TextChanged handler. It enables
 * OK only when both boxes hold at least the minimum number of characters, or when both are empty
 * and empty input is allowed. The OK click then requires the two entries to match.
 * EncryptionProPasswordDialog adds a Standard/High format choice and moves the buttons down to
 * make room.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using static DSS.App.FileDownloader.Encrypter;


namespace DSS.App.FileDownloader
{
  public class EncryptionPasswordDialog : Form 
  {
    /// <summary>
    /// Setting fills both boxes, so a preset password also passes the match check; each assignment
    /// raises TextChanged.
    /// </summary>
    public string Password 
    {
      get { return newPasswordText.Text; }
      set
      {
        newPasswordText.Text     = value;
        confirmPasswordText.Text = value;
      }
    }

    /// <summary>
    /// Values outside 1 to 16 are ignored, so 20 keeps the current minimum. A new minimum takes
    /// effect only at the next text change.
    /// </summary>
    public byte PasswordMinLen
    {
      set
      {
        if (0 < value && value <= 16) _nPasswordMinLen = value;
      }
    }

    public string FileName {set {_strFileName = value;}}

    private string _strFileName = "";

    public EncryptionPasswordDialog()
    {
      InitializeComponent();
      _flgNoPassword = false;
      InitializeEncryptionPasswordDialogComponent();
    }

    /// <summary>
    /// When flgPass is true, OK may proceed with both fields empty. It is stored before the shared
    /// setup, which evaluates the OK state.
    /// </summary>
    public EncryptionPasswordDialog(bool flgPass)
    {
      InitializeComponent();
      _flgNoPassword = flgPass;
      InitializeEncryptionPasswordDialogComponent();
    }

    private void InitializeEncryptionPasswordDialogComponent()
    {
      this.Text                 = Glossary.GetString(GlossaryID.ID_WCS_3601);
      newPassWordLable.Text     = Glossary.GetString(GlossaryID.ID_WCS_3602);  // password
      confirmPasswordLabel.Text = Glossary.GetString(GlossaryID.ID_WCS_3603);  // confirm
      OKButton.Text             = Glossary.GetString(GlossaryID.ID_WCS_1001);  // OK
      cancelButton.Text         = Glossary.GetString(GlossaryID.ID_WCS_1002);  // cancel
      newPasswordText.MaxLength = 16;
      confirmPasswordText.MaxLength = 16;
      OKButton.Enabled = false;
      // Must be set before the handler call below, which compares against it.
      _nPasswordMinLen = 4;

      // Runs the handler once to set OK's initial state. With both boxes empty, OK becomes enabled
      // only when empty input is allowed.
      if ((newPassWordLable.Text.Length == 0) ||(confirmPasswordText.Text.Length == 0)) 
        this.newPasswordText_TextChanged(this,null);
    }

    private void OKButton_Click(object sender, EventArgs e)
    {
      // Empty input in both boxes is accepted only when allowed; otherwise both must hold the same
      // non-empty text. Setting DialogResult closes the modal dialog.
      if((_flgNoPassword) && (this.newPasswordText.Text.Length == 0) && (this.confirmPasswordText.Text.Length == 0))
      {
        DialogResult = DialogResult.OK;
        return;
      }

      if((!string.IsNullOrEmpty(newPasswordText.Text)) && (this.confirmPasswordText.Text == this.newPasswordText.Text))
      {
        DialogResult = DialogResult.OK;
        return;
      }

      // Literal backslash-n sequences in the glossary text become line breaks, and the dialog
      // stays open.
      MessageBox.ShowWarning(Glossary.GetString(GlossaryID.ID_MSG_80013).Replace("\\n", "\n"));
    }

    private void TextBox_Keydown(object sender, KeyEventArgs e) 
    {
      if ((e.KeyCode == Keys.Return) && (this.OKButton.Enabled == true))
        OKButton_Click(sender,e);
    }

    private void newPasswordText_TextChanged(object sender, EventArgs e) 
    {
      string newPassword     = this.newPasswordText.Text;
      string confirmPassword = this.confirmPasswordText.Text;
      // us-ascii gives one byte per character, non-ASCII ones included, so the lengths are
      // character counts. For example, "abc" is 3, below the default 4, so OK stays disabled.
      // Matching is not checked here.
      Byte[] bNewPassword    = System.Text.Encoding.GetEncoding("us-ascii").GetBytes( newPassword );
      Byte[] bConfirmPassword= System.Text.Encoding.GetEncoding("us-ascii").GetBytes( confirmPassword );

      if ((_flgNoPassword) && (bNewPassword.Length == 0) && (bConfirmPassword.Length == 0)) 
      {
        OKButton.Enabled = true; 
        return;
      } 

      if ((bNewPassword.Length < _nPasswordMinLen) || (bConfirmPassword.Length < _nPasswordMinLen))
        OKButton.Enabled = false;
      else
        OKButton.Enabled = true;
    }

    private void EncryptionPasswordDialog_Load(object sender, EventArgs e)
    {
      if (!string.IsNullOrEmpty(_strFileName))
      {
        this.Text = this.Text + " - " + _strFileName;
      }
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows フォーム デザイナで生成されたコード 

    /// <summary> 
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を  
    /// コード エディタで変更しないでください。 
    /// </summary>
    private void InitializeComponent()
    {
      this.cancelButton = new Button();
      this.OKButton = new Button();
      this.confirmPasswordLabel = new Label();
      this.newPassWordLable = new Label();
      this.confirmPasswordText = new TextBox();
      this.newPasswordText = new TextBox();
      this.SuspendLayout();
      // 
      // cancelButton
      // 
      this.cancelButton.DialogResult = DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(309, 80);
      this.cancelButton.Margin = new Padding(2);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(104, 23);
      this.cancelButton.TabIndex = 5;
      this.cancelButton.UseVisualStyleBackColor = true;
      // 
      // OKButton
      // 
      this.OKButton.Location = new System.Drawing.Point(200, 80);
      this.OKButton.Margin = new Padding(2);
      this.OKButton.Name = "OKButton";
      this.OKButton.Size = new System.Drawing.Size(104, 23);
      this.OKButton.TabIndex = 4;
      this.OKButton.UseVisualStyleBackColor = true;
      this.OKButton.Click += new EventHandler(this.OKButton_Click);
      // 
      // confirmPasswordLabel
      // 
      this.confirmPasswordLabel.AutoSize = true;
      this.confirmPasswordLabel.Location = new System.Drawing.Point(21, 47);
      this.confirmPasswordLabel.Margin = new Padding(2, 0, 2, 0);
      this.confirmPasswordLabel.Name = "confirmPasswordLabel";
      this.confirmPasswordLabel.Size = new System.Drawing.Size(48, 15);
      this.confirmPasswordLabel.TabIndex = 2;
      this.confirmPasswordLabel.Text = "confirm";
      // 
      // newPassWordLable
      // 
      this.newPassWordLable.AutoSize = true;
      this.newPassWordLable.Location = new System.Drawing.Point(21, 22);
      this.newPassWordLable.Margin = new Padding(2, 0, 2, 0);
      this.newPassWordLable.Name = "newPassWordLable";
      this.newPassWordLable.Size = new System.Drawing.Size(62, 15);
      this.newPassWordLable.TabIndex = 0;
      this.newPassWordLable.Text = "password";
      // 
      // confirmPasswordText
      // 
      this.confirmPasswordText.Location = new System.Drawing.Point(200, 44);
      this.confirmPasswordText.Margin = new Padding(2);
      this.confirmPasswordText.Name = "confirmPasswordText";
      this.confirmPasswordText.PasswordChar = '*';
      this.confirmPasswordText.Size = new System.Drawing.Size(213, 21);
      this.confirmPasswordText.TabIndex = 2;
      this.confirmPasswordText.TextChanged += new EventHandler(this.newPasswordText_TextChanged);
      this.confirmPasswordText.KeyDown += new KeyEventHandler(this.TextBox_Keydown);
      // 
      // newPasswordText
      // 
      this.newPasswordText.Location = new System.Drawing.Point(200, 19);
      this.newPasswordText.Margin = new Padding(2);
      this.newPasswordText.Name = "newPasswordText";
      this.newPasswordText.PasswordChar = '*';
      this.newPasswordText.Size = new System.Drawing.Size(213, 21);
      this.newPasswordText.TabIndex = 1;
      this.newPasswordText.TextChanged += new EventHandler(this.newPasswordText_TextChanged);
      this.newPasswordText.KeyDown += new KeyEventHandler(this.TextBox_Keydown);
      // 
      // EncryptionPasswordDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(424, 117);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.OKButton);
      this.Controls.Add(this.confirmPasswordLabel);
      this.Controls.Add(this.newPassWordLable);
      this.Controls.Add(this.confirmPasswordText);
      this.Controls.Add(this.newPasswordText);
      this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Margin = new Padding(3, 4, 3, 4);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "EncryptionPasswordDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Load += new EventHandler(this.EncryptionPasswordDialog_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion 

    private byte _nPasswordMinLen;
    protected bool _flgNoPassword;
    private IContainer components;
    private Label confirmPasswordLabel;
    private Label newPassWordLable;
    private TextBox confirmPasswordText;
    private TextBox newPasswordText;
    protected Button cancelButton;
    protected Button OKButton;
    }

  public class EncryptionProPasswordDialog : EncryptionPasswordDialog 
  {
    #region Properties
    /// <summary>
    /// Reads as High only when that button is checked; setting any value other than High checks
    /// Standard.
    /// </summary>
    public DssProEncryptionFormat EncryptionFormat
    {
      get
      {
        if (this.rbtHigh.Checked) return DssProEncryptionFormat.High;
        return DssProEncryptionFormat.Standard;
      }
      set
      {
        if (value == DssProEncryptionFormat.High)
          this.rbtHigh.Checked = true;
        else this.rbtStandard.Checked = true;
      }
    }
    #endregion

    public EncryptionProPasswordDialog()
    {
      InitializeComponent();
      InitializeGlossaryText();
    }

    /// <summary>
    /// The base constructor runs fully first, including its glossary setup. This class's own
    /// InitializeComponent then adds the format group and repositions the buttons.
    /// </summary>
    public EncryptionProPasswordDialog(bool flgPass) : base(flgPass)
    {
      InitializeComponent();
      InitializeGlossaryText();
    }

    private void InitializeGlossaryText()
    {
      this.grpEncryptionFormat.Text = Glossary.GetString(GlossaryID.ID_WCS_3604);
      this.rbtStandard.Text         = Glossary.GetString(GlossaryID.ID_WCS_3605);
      this.rbtHigh.Text             = Glossary.GetString(GlossaryID.ID_WCS_3606);
      // Places the group after the two text boxes in tab order and ahead of OK at 4.
      this.grpEncryptionFormat.TabIndex = 3;
    }

    #region Dispose
    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
    #endregion

    #region Windows フォーム デザイナで生成されたコード
    /// <summary> 
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を  
    /// コード エディタで変更しないでください。 
    /// </summary>
    private void InitializeComponent()
    {
      this.grpEncryptionFormat = new GroupBox();
      this.rbtHigh = new RadioButton();
      this.rbtStandard = new RadioButton();
      this.grpEncryptionFormat.SuspendLayout();
      this.SuspendLayout();
      // 
      // cancelButton
      // 
      this.cancelButton.Location = new System.Drawing.Point(311, 120);
      this.cancelButton.Size = new System.Drawing.Size(102, 23); // UI修正に伴うサイズ調整
      // 
      // OKButton
      // 
      this.OKButton.Location = new System.Drawing.Point(200, 120);
      this.OKButton.Size = new System.Drawing.Size(102, 23); // UI修正に伴うサイズ調整
      // 
      // grpEncryptionFormat
      // 
      this.grpEncryptionFormat.Controls.Add(this.rbtHigh);
      this.grpEncryptionFormat.Controls.Add(this.rbtStandard);
      this.grpEncryptionFormat.Location = new System.Drawing.Point(24, 72);
      this.grpEncryptionFormat.Margin = new Padding(3, 4, 3, 4);
      this.grpEncryptionFormat.Name = "grpEncryptionFormat";
      this.grpEncryptionFormat.Padding = new Padding(3, 4, 3, 4);
      this.grpEncryptionFormat.Size = new System.Drawing.Size(389, 40);
      this.grpEncryptionFormat.TabIndex = 6;
      this.grpEncryptionFormat.TabStop = false;
      this.grpEncryptionFormat.Text = "DSSPro Encryption Format";
      // 
      // rbtHigh
      // 
      this.rbtHigh.AutoSize = true;
      this.rbtHigh.Location = new System.Drawing.Point(205, 16);
      this.rbtHigh.Margin = new Padding(3, 4, 3, 4);
      this.rbtHigh.Name = "rbtHigh";
      this.rbtHigh.Size = new System.Drawing.Size(51, 19);
      this.rbtHigh.TabIndex = 1;
      this.rbtHigh.Text = "High";
      this.rbtHigh.UseVisualStyleBackColor = true;
      // 
      // rbtStandard
      // 
      this.rbtStandard.AutoSize = true;
      this.rbtStandard.Checked = true;
      this.rbtStandard.Location = new System.Drawing.Point(28, 16);
      this.rbtStandard.Margin = new Padding(3, 4, 3, 4);
      this.rbtStandard.Name = "rbtStandard";
      this.rbtStandard.Size = new System.Drawing.Size(75, 19);
      this.rbtStandard.TabIndex = 0;
      this.rbtStandard.TabStop = true;
      this.rbtStandard.Text = "Standard";
      this.rbtStandard.UseVisualStyleBackColor = true;
      // 
      // EncryptionProPasswordDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(424, 158);
      this.Controls.Add(this.grpEncryptionFormat);
      this.Margin = new Padding(3, 5, 3, 5);
      this.Name = "EncryptionProPasswordDialog";
      this.Controls.SetChildIndex(this.cancelButton, 0);
      this.Controls.SetChildIndex(this.OKButton, 0);
      this.Controls.SetChildIndex(this.grpEncryptionFormat, 0);
      this.grpEncryptionFormat.ResumeLayout(false);
      this.grpEncryptionFormat.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private IContainer components;
    private GroupBox grpEncryptionFormat;
    private RadioButton rbtHigh;
    private RadioButton rbtStandard;

  }
}
