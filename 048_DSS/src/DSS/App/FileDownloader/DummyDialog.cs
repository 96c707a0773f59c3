/*
 * An invisible form (zero opacity, minimized, no control box) that serves as the owner of message
 * boxes. Each message method shows the form, displays a modal box owned by it, then closes the
 * form. The overloads without a title use the form's Text, which the constructor sets to the
 * application's short name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DSS.App.FileDownloader.Properties;

namespace DSS.App.FileDownloader
{
  public class DummyDialog : Form
  {
    private IContainer components;

    public DummyDialog()
    {
      InitializeComponent();

      Icon = Resources.Icon_FD;
      Text = ApplicationInfo.GetApplicationShortName();
    }

    public void ShowErrorMessageBox(string message)
    {
      ShowErrorMessageBox(message, Text);
    }

    public void ShowErrorMessageBox(string message, string title)
    {
      ShowMessageBox(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public void ShowWarningMessageBox(string message)
    {
      ShowWarningMessageBox(message, Text);
    }

    public void ShowWarningMessageBox(string message, string title)
    {
      ShowMessageBox(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    public void ShowInformationMessageBox(string message)
    {
      ShowMessageBox(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    public void ShowMessageBox(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      ShowMessageBox(message, Text, buttons, icon);
    }

    /// <summary>
    /// Returns true only when the question box returns Yes; any other result gives false.
    /// </summary>
    public bool ShowComfirmMessageBox(string message)
    {
      Show();
      DialogResult result = MessageBox.ShowQuestion(message, this);
      Close();

      if(result == DialogResult.Yes)
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Every message overload ends here, and Close runs once the modal box returns.
    /// </summary>
    private void ShowMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      Show();
      System.Windows.Forms.MessageBox.Show(this, message, title, buttons, icon);
      Close();
    }

    /// <summary>
    /// Attaches this thread's input to the thread reported for the foreground window, then detaches
    /// it again at once. Warning 618 is silenced because AppDomain.GetCurrentThreadId is marked
    /// obsolete.
    /// </summary>
    private void ShowTopScreen()
    {
      int processId = Win32.GetWindowThreadProcessId(Win32.GetForegroundWindow(), IntPtr.Zero);
#pragma warning disable 618
      int threadId  = AppDomain.GetCurrentThreadId();
#pragma warning restore 618
      Win32.AttachThreadInput(threadId, processId, true);
      Win32.AttachThreadInput(threadId, processId, false);
    }

    private void DummyDialog_Load(object sender, EventArgs e)
    {
      ShowTopScreen();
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
      ComponentResourceManager resources = new ComponentResourceManager(typeof(DummyDialog));
      this.SuspendLayout();
      // 
      // DummyDialog
      // 
      this.AutoScaleDimensions    = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode          = AutoScaleMode.Font;
      this.ClientSize             = new System.Drawing.Size(116, 22);
      this.ControlBox             = false;
      this.Font                   = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (128)));
      this.Icon                   = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
      this.Name                   = "DummyDialog";
      this.Opacity                = 0;
      this.Text                   = "File Downloader";
      this.WindowState            = FormWindowState.Minimized;
      this.Load                  += new EventHandler(this.DummyDialog_Load);
      this.ResumeLayout(false);

    }
  }
}
