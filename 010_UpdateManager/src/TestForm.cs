/*
 * Lists the model's module hashes in a drop-down. Each button passes the selected hash to one
 * model call. The three number boxes load from the model once, and Set sends them back together.
 * The module list is read only on Load, so modules added later don't appear.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSS.UpdateManagerLibrary;

namespace UpdateManager {
  /// <summary>
  /// The test monitor that "-test" opens: it works the modules of the model by hand (suspend,
  /// resume, retry, install, delete) and sets the download options (retries, retry delay and
  /// request timeout in seconds), which the model saves to settings.xml.
  /// </summary>
  public class TestForm : UpdateManagerForm {
    private ComboBox moduleComboBox;
    private NumericUpDown retriesUpDown;
    private NumericUpDown retryDelayUpDown;
    private NumericUpDown requestTimeoutUpDown;
    private FlowLayoutPanel panel;

    public TestForm() {
      InitializeComponent();
    }

    /// <summary>
    /// Gives an empty string, not null, when nothing is selected, and the model calls still receive
    /// it.
    /// </summary>
    private string SelectedHash {
      get { return (string)moduleComboBox.SelectedItem ?? string.Empty; }
    }

    private void TestForm_Load(object sender, EventArgs e) {
      foreach (ModuleInformation info in Model.ModuleList) {
        moduleComboBox.Items.Add(info.Hash);
      }
      if (moduleComboBox.Items.Count > 0) {
        moduleComboBox.SelectedIndex = 0;
      }
      // The boxes accept 0 to 3600, because AddNumber sets the maximum and the minimum is left at
      // its default.
      retriesUpDown.Value = Model.MaximumResties;
      retryDelayUpDown.Value = Model.RetryDelay;
      requestTimeoutUpDown.Value = Model.RequestTimeout;
    }

    private void AddButton(string text, EventHandler click) {
      Button button = new Button();
      button.Text = text;
      button.Click += click;
      panel.Controls.Add(button);
    }

    /// <summary>
    /// The label is added before its box, so the two sit side by side in the flow panel.
    /// </summary>
    private NumericUpDown AddNumber(string text) {
      Label label = new Label();
      label.Text = text;
      label.TextAlign = ContentAlignment.MiddleRight;
      NumericUpDown number = new NumericUpDown();
      number.Maximum = 3600;
      number.Width = 60;
      panel.Controls.Add(label);
      panel.Controls.Add(number);
      return number;
    }

    private void InitializeComponent() {
      this.panel = new FlowLayoutPanel();
      this.moduleComboBox = new ComboBox();
      this.SuspendLayout();
      this.panel.Dock = DockStyle.Fill;
      this.moduleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.moduleComboBox.Width = 360;
      this.panel.Controls.Add(this.moduleComboBox);
      this.panel.SetFlowBreak(this.moduleComboBox, true);
      AddButton("Suspend", delegate { Model.Suspend(SelectedHash); });
      AddButton("Resume", delegate { Model.Resume(SelectedHash); });
      AddButton("Retry", delegate { Model.Retry(SelectedHash); });
      AddButton("Execute", delegate { Model.Execute(SelectedHash, string.Empty, string.Empty); });
      AddButton("Delete", delegate { Model.Delete(SelectedHash); });
      this.retriesUpDown = AddNumber("Retries");
      this.retryDelayUpDown = AddNumber("Retry delay");
      this.requestTimeoutUpDown = AddNumber("Timeout");
      AddButton("Set", delegate { Model.SetOptions((int)retriesUpDown.Value, (int)retryDelayUpDown.Value, (int)requestTimeoutUpDown.Value); });
      AddButton("Close", delegate { Close(); });
      this.ClientSize = new Size(400, 140);
      this.Controls.Add(this.panel);
      this.Text = "Update Manager Test";
      this.Load += new EventHandler(this.TestForm_Load);
      this.ResumeLayout(false);
    }
  }
}
