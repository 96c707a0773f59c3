using System;
using System.Windows.Forms;

namespace WCSSettingTool
{
    static class Program
    {
        /// <summary>
        /// Shows the settings dialog, unless the tool runs already (the Activator's mutex).
        /// </summary>
        [STAThread]
        static void Main()
        {
            using (Activator activator = new Activator())
            {
                bool isActive;
                if (!activator.Activate(out isActive))
                {
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new OptionSettingsDialog());
            }
        }
    }
}
