/*
 * Runs codec license and filter registration as one pass after confirming that some part of the
 * dictation suite is installed, then reports the combined outcome in a message box. Logging is set
 * up only after the install check and before CodecRegister and FilterRegister are created, since
 * each fetches the shared logger when constructed. Every step runs even if an earlier one failed,
 * and any failure switches the final message to the error text.
 */
using System;
using System.Windows.Forms;
using DSS.RegCodecFilterTool.Diagnostics;
using DSS.RegCodecFilterTool.Logger;
using DSS.RegCodecFilterTool.Register;

namespace DSS.RegCodecFilterTool
{
    static class Program
    {
        private const string cMsgTitle = "Minoza Dictation Management System Codec License/Filter Register Tool";
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            DSSPlayerChecker checker = new DSSPlayerChecker();
            // Only DORVETRO_NONE stops the run, so an Express-only install still continues. This check
            // comes before logger setup, so a missing suite leaves no log entry.
            if (checker.GetDORVETROStatus() == DORVETROModule.DORVETRO_NONE)
            {
                MessageBox.Show
                    ("Minoza Dictation Management System is not installed.",
                     cMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //Logger output file init
            LogManager.LoggerInit("");
            ILogger logger = LogManager.GetLogger();
            logger.WriteString("################################################################################");
            logger.WriteString("  Minoza Dictation Management System Codec License/Filter Register Tool");
            logger.WriteString("################################################################################");

            bool result = true;

            CodecRegister codec = new CodecRegister();

            // Codec registration
            if (!codec.DeleteVirtualStoreCodecLicenseKey())
            {
                result = false;
            }
            if (!codec.Register())
            {
                result = false;
            }

            FilterRegister filter = new FilterRegister();

            // Filter registration
            if (!filter.Register())
            {
                result = false;
            }

            ShowResultMessageBox(result);
        }

        /// <summary>
        /// Chooses only between two fixed texts; which step failed is left to the log file.
        /// </summary>
        static void ShowResultMessageBox(bool result)
        {
            if (result)
            {
                MessageBox.Show
                    ("Minoza Codec/Filter registration was successful.",
                     cMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show
                    ("Minoza Codec/Filter registration was failed.",
                     cMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
         

        }
    }
}
