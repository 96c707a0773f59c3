/*
 * Shows a message beside an icon, with a set of buttons chosen by ButtonStyle. Button texts come
 * from Glossary. Buttons that carry a DialogResult close the dialog. The Detail button keeps it
 * open and, on its first press, fills and shows the hidden description box. It uses the paths
 * saved by SetDescription and reuses NotificationDialog.GetDescriptionText to build the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace UpdateManager {
  /// <summary>
  /// A message with an icon and the buttons of its style. Yes and OK answer DialogResult.Yes and
  /// DialogResult.OK; Detail shows the description set with SetDescription below the message. A
  /// dialog without buttons (None) is closed by its owner.
  /// </summary>
  public class CustomNotificationDialog : Form {
    /// <summary>
    /// None adds no buttons at all. OK adds one button, and YesNoDetail adds three.
    /// </summary>
    public enum ButtonStyle {
      None,
      OK,
      YesNoDetail,
    }

    private string _language;
    private string _descriptionFilePath;
    private string _styleSheetFilePath;

    private PictureBox iconPictureBox;
    private Label messageLabel;
    private TextBox descriptionTextBox;
    private FlowLayoutPanel buttonPanel;

    /// <summary>
    /// The icon must not be null, because its bitmap is taken here. In the right-to-left panel the
    /// buttons appear in reverse order of adding: Yes at the left, No, then Detail at the right.
    /// Enter presses the accept button and Esc presses No.
    /// </summary>
    public CustomNotificationDialog(string message, Icon icon, ButtonStyle style) {
      InitializeComponent();
      messageLabel.Text = message;
      iconPictureBox.Image = icon.ToBitmap();

      switch (style) {
        case ButtonStyle.OK:
          AcceptButton = AddButton(Glossary.GetString(900009), DialogResult.OK);
          break;
        case ButtonStyle.YesNoDetail:
          AddButton(Glossary.GetString(900008), DialogResult.None).Click += new EventHandler(detailButton_Click);
          CancelButton = AddButton(Glossary.GetString(900007), DialogResult.No);
          AcceptButton = AddButton(Glossary.GetString(900006), DialogResult.Yes);
          break;
      }
    }

    public void SetDescription(string language, string descriptionFilePath, string styleSheetFilePath) {
      _language = language;
      _descriptionFilePath = descriptionFilePath;
      _styleSheetFilePath = styleSheetFilePath;
    }

    private Button AddButton(string text, DialogResult result) {
      Button button = new Button();
      button.Text = text;
      button.DialogResult = result;
      buttonPanel.Controls.Add(button);
      return button;
    }

    /// <summary>
    /// Acts only the first time, while the box is still hidden, and only after SetDescription has
    /// given a path. The window grows by the box's height, so 115 becomes 275 with the 160-pixel
    /// box.
    /// </summary>
    private void detailButton_Click(object sender, EventArgs e) {
      if (!descriptionTextBox.Visible && _descriptionFilePath != null) {
        descriptionTextBox.Text = NotificationDialog.GetDescriptionText(_language, _descriptionFilePath, _styleSheetFilePath);
        descriptionTextBox.Visible = true;
        ClientSize = new Size(ClientSize.Width, ClientSize.Height + descriptionTextBox.Height);
      }
    }

    private void InitializeComponent() {
      this.iconPictureBox = new PictureBox();
      this.messageLabel = new Label();
      this.descriptionTextBox = new TextBox();
      this.buttonPanel = new FlowLayoutPanel();
      this.SuspendLayout();
      this.iconPictureBox.Location = new Point(12, 12);
      this.iconPictureBox.Size = new Size(32, 32);
      this.messageLabel.Location = new Point(56, 12);
      this.messageLabel.Size = new Size(352, 60);
      this.descriptionTextBox.Location = new Point(12, 80);
      this.descriptionTextBox.Size = new Size(396, 160);
      this.descriptionTextBox.Multiline = true;
      this.descriptionTextBox.ReadOnly = true;
      this.descriptionTextBox.ScrollBars = ScrollBars.Vertical;
      this.descriptionTextBox.Visible = false;
      this.buttonPanel.Dock = DockStyle.Bottom;
      this.buttonPanel.FlowDirection = FlowDirection.RightToLeft;
      this.buttonPanel.Height = 35;
      this.ClientSize = new Size(420, 115);
      this.Controls.AddRange(new Control[] { this.iconPictureBox, this.messageLabel, this.descriptionTextBox, this.buttonPanel });
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = Glossary.GetString(20008);
      this.TopMost = true;
      this.ResumeLayout(false);
    }
  }
}
