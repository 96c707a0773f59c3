using System;
using System.Windows.Forms;

namespace SCPClient
{
    /// <summary>
    /// Starts the SCP Client: its main form, which reads its settings, logs in and serves the devices.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form_main());
        }
    }
}
