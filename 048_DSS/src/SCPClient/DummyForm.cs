using System.Drawing;
using System.Windows.Forms;

namespace SCPClient
{
    /// <summary>
    /// The client's hidden window, which the user never sees: closing it (as the system does when
    /// the session ends) ends the client.
    /// </summary>
    class DummyForm : Form
    {
        public DummyForm()
        {
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(-10, -10);
            Size = new Size(1, 1);
            Opacity = 0;
        }
    }
}
