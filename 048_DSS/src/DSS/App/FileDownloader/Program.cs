using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// The class which starts FileDownloader.
    /// </summary>
    static class Program
    {
        /// <summary>Error occured message</summary>
        private const string ErrorMessage = "An Error Ocurred.";

        /// <summary>
        /// The main entry point for FileDownloader.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // A thread name can be set only once. This one labels the main thread in the debug
                // log.
                Thread.CurrentThread.Name = "FileDownloader - Main Thread";

                // Initialized first so every later failure can be logged; the finally below
                // terminates it.
                DebugLogWritter.Initialize();

                // Start-up check
                Activator activator = new Activator();

                // The activator is created outside this try so the finally always disposes it,
                // including on the early return after a failed activation.
                try
                {
                    #region Do not modify the process. -START-

                    // Correspondence when Standalone can not be identified at the time of switching versions
                    ConfigBase.CurrentMode = ConfigBase.InstallMode.Standalone;

                    // Make an adjustment to include the items of CustomConfig later.
                    try
                    {
                        CustomConfigXml customConfigXml = new CustomConfigXml();
                        // A failure here is only logged, and startup continues with the existing
                        // configuration.
                        customConfigXml.UpdateToConfig();
                    }
                    catch (Exception ex)
                    {
                        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                    }

                    // Initializes the Glossary instance.
                    Glossary.Initialize();

                    #endregion Do not modify the process. -END-

                    // Both calls must come before the first window is created;
                    // SetCompatibleTextRenderingDefault throws once a window exists.
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    // Active determination.
                    bool isActiveFD;
                    // If activation fails, the process ends here, and a message is shown only when
                    // isActiveFD is false.
                    bool isActive = activator.Activate(out isActiveFD);

                    if (!isActive)
                    {
                        DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "activator.Activate(out isActiveFD=[{0}])=[{1}]", isActiveFD.ToString(), isActive.ToString());

                        if (!isActiveFD)
                        {
                            // Show the dummy dialog.
                            using (DummyDialog dummyDialog = new DummyDialog())
                            {
                                string message = Glossary.GetFormatString(80022, ApplicationInfo.GetApplicationShortName());

                                dummyDialog.ShowInformationMessageBox(message);
                            }
                        }
                        return;
                    }

                    // Changed so that the error mode will not be the default setting at startup.
                    NativeMethods.SetErrorMode(NativeMethods.SetErrorMode(ErrorModes.SYSTEM_DEFAULT) | ErrorModes.SEM_FAILCRITICALERRORS);

                    // Initiates the MainWindow process.
                    MainWindow mainWindow = new MainWindow();

                    // Start
                    Application.Run();
                }
                catch (Exception ex)
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                    // Rethrowing lets the finally dispose the activator and end the debug log
                    // before the outer catch shows the error box.
                    throw;
                }
                finally
                {
                    activator.Dispose();

                    DebugLogWritter.Terminate();
                }
            }
            catch (Exception exceptionSubject)
            {
                // If an error occurs, it will always display the message about the occurrence of an error.
                MessageBox.ShowError(ErrorMessage + Environment.NewLine + exceptionSubject.ToString());
            }
        }

        /// <summary>
        /// Error Mode
        /// </summary>
        [Flags]
        public enum ErrorModes : uint
        {
            /// <summary>Use the default settings without modifying.</summary>
            SYSTEM_DEFAULT = 0x0,
            /// <summary>The system does not display the critical-error-handler message box. Instead, the system sends the error to the calling process.</summary>
            SEM_FAILCRITICALERRORS = 0x0001,
            /// <summary>The system automatically fixes memory alignment faults and makes them invisible to the application.</summary>
            SEM_NOALIGNMENTFAULTEXCEPT = 0x0004,
            /// <summary>The system does not display the general-protection-fault message box.</summary>
            SEM_NOGPFAULTERRORBOX = 0x0002,
            /// <summary>The system does not display a message box when it fails to find a file.</summary>
            SEM_NOOPENFILEERRORBOX = 0x8000,
        }

        /// <summary>
        /// The internal class described in order to be able to call External method
        /// </summary>
        static class NativeMethods
        {
            /// <summary>External method settings</summary>
            /// <remarks>Acquire only the previous value of uMode</remarks>
            [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "SetErrorMode")]
            public static extern ErrorModes SetErrorMode(ErrorModes uMode);
        }
    }
}
