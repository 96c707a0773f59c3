using System;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace LogTool
{
    /// <summary>
    /// DORVETROLogTool.exe, which the Dictation Module's Help menu starts from its own folder.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Loads the ENU texts (the captions of the tool's messages) and shows the tool.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Glossary.Initialize("app", "ENU");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LogToolBase());
        }
    }
}
