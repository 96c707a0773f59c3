/*
 * Shows the name and the executing assembly's version. OK only hides the form; it doesn't dispose
 * it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace UpdateManager {
  /// <summary>
  /// Shows the name and the version of the update manager.
  /// </summary>
  public class VersionDialog : Form {
    private Label nameLabel;
    private Label versionLabel;
    private Button okButton;

    public VersionDialog() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.nameLabel = new Label();
      this.versionLabel = new Label();
      this.okButton = new Button();
      this.SuspendLayout();
      this.nameLabel.AutoSize = true;
      this.nameLabel.Location = new Point(12, 12);
      this.nameLabel.Text = Glossary.GetString(20008);
      this.versionLabel.AutoSize = true;
      this.versionLabel.Location = new Point(12, 36);
      this.versionLabel.Text = Glossary.GetString(900001) + " " + Assembly.GetExecutingAssembly().GetName().Version;
      this.okButton.Location = new Point(197, 64);
      this.okButton.Text = Glossary.GetString(900009);
      this.okButton.Click += new EventHandler(this.okButton_Click);
      this.AcceptButton = this.okButton;
      this.ClientSize = new Size(284, 99);
      this.Controls.AddRange(new Control[] { this.nameLabel, this.versionLabel, this.okButton });
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Text = Glossary.GetString(20007);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Hides the form, so the same instance can be shown again.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e) {
      this.Hide();
    }
  }
}
