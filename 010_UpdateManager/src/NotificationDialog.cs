/*
 * Builds a download question from a version and a file size, with a read-only box holding the
 * update's description as plain text. The constructor only stores its arguments.
 * SetDisplayInformation must be called before showing the dialog to fill the label and the box.
 * GetDescriptionText is static so that CustomNotificationDialog can build the same text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace UpdateManager {
  /// <summary>
  /// Asks whether to download a new version, showing its description (the update's description
  /// file made readable with the style sheet). Yes answers DialogResult.Yes.
  /// </summary>
  public class NotificationDialog : Form {
    private string _language;
    private string _descriptionFilePath;
    private string _styleSheetFilePath;
    private string _version;
    private string _fileSize;

    private Label messageLabel;
    private TextBox descriptionTextBox;
    private FlowLayoutPanel buttonPanel;
    private Button yesButton;
    private Button noButton;

    public NotificationDialog(string language, string descriptionFilePath, string styleSheetFilePath, string version, string fileSize) {
      _language = language;
      _descriptionFilePath = descriptionFilePath;
      _styleSheetFilePath = styleSheetFilePath;
      _version = version;
      _fileSize = fileSize;
      InitializeComponent();
    }

    /// <summary>
    /// The version and the file size fill the glossary format's first and second placeholders.
    /// </summary>
    public void SetDisplayInformation() {
      messageLabel.Text = string.Format(Glossary.GetString(900010), _version, _fileSize);
      descriptionTextBox.Text = GetDescriptionText(_language, _descriptionFilePath, _styleSheetFilePath);
    }

    /// <summary>
    /// The text of a description file (root minoza-rss-top): its def_code takes the language to
    /// show, the style sheet turns it into HTML (written beside it and deleted again), and the
    /// lines of that HTML are the text. Empty when the description or the style sheet can't be
    /// read.
    /// </summary>
    internal static string GetDescriptionText(string language, string descriptionFilePath, string styleSheetFilePath) {
      // The temporary HTML file goes in the description's own folder.
      string viewFilePath = Path.Combine(Path.GetDirectoryName(descriptionFilePath), "Description.html");
      try {
        XmlDocument description = new XmlDocument();
        description.Load(descriptionFilePath);
        // The description file is changed on disk: the language is written into the node and the
        // file is saved before the transform reads it.
        XmlNode code = description.SelectSingleNode("minoza-rss-top/def_code");
        if (code != null) {
          code.InnerText = language;
          description.Save(descriptionFilePath);
        }
        com.pelnotia.Update.Utility.DoXslTransform(descriptionFilePath, styleSheetFilePath, viewFilePath);

        XmlDocument view = new XmlDocument();
        view.Load(viewFilePath);
        List<string> lines = new List<string>();
        // Takes every text node in the HTML, trims it, and drops blank ones. For example, "<p> Fix
        // A </p><p> </p><p>Fix B</p>" gives "Fix A", a new line, then "Fix B".
        foreach (XmlNode node in view.SelectNodes("//text()")) {
          if (node.Value.Trim().Length > 0) {
            lines.Add(node.Value.Trim());
          }
        }
        return string.Join(Environment.NewLine, lines);
      } catch (Exception ex) {
        DSS.UpdateManagerLibrary.UpdateManagerCommon.Logger.Error("NotificationDialog", "GetDescriptionText", ex.Message, ex);
        return string.Empty;
      } finally {
        // Runs on success and on failure, so the generated HTML never stays behind. File.Delete
        // does nothing when the file is absent.
        File.Delete(viewFilePath);
      }
    }

    private void InitializeComponent() {
      this.messageLabel = new Label();
      this.descriptionTextBox = new TextBox();
      this.buttonPanel = new FlowLayoutPanel();
      this.yesButton = new Button();
      this.noButton = new Button();
      this.buttonPanel.SuspendLayout();
      this.SuspendLayout();
      this.messageLabel.Dock = DockStyle.Top;
      this.messageLabel.Height = 40;
      this.messageLabel.Padding = new Padding(8);
      this.descriptionTextBox.Dock = DockStyle.Fill;
      this.descriptionTextBox.Multiline = true;
      this.descriptionTextBox.ReadOnly = true;
      this.descriptionTextBox.ScrollBars = ScrollBars.Vertical;
      this.buttonPanel.Dock = DockStyle.Bottom;
      this.buttonPanel.FlowDirection = FlowDirection.RightToLeft;
      this.buttonPanel.Height = 35;
      this.buttonPanel.Controls.AddRange(new Control[] { this.noButton, this.yesButton });
      this.yesButton.DialogResult = DialogResult.Yes;
      this.yesButton.Text = Glossary.GetString(900006);
      this.noButton.DialogResult = DialogResult.No;
      this.noButton.Text = Glossary.GetString(900007);
      this.AcceptButton = this.yesButton;
      this.CancelButton = this.noButton;
      this.ClientSize = new Size(420, 280);
      this.Controls.Add(this.descriptionTextBox);
      this.Controls.Add(this.messageLabel);
      this.Controls.Add(this.buttonPanel);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = Glossary.GetString(20008);
      this.TopMost = true;
      this.buttonPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
