/*
 * Starts the downloader: sets up logging, brings the stored configuration up to date, loads the
 * glossary and asks an Activator whether this process may run. If activation fails, the process
 * ends, telling the user only when isActiveFD is false. Otherwise a MainWindow is created and
 * Application.Run() runs the message loop without a main form. Any exception is logged and
 * rethrown to an outer handler that shows it in a message box, while the finally block disposes
 * the activator and terminates the log.
 */
namespace SOLLATRA.App.FileDownloader
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        private const string ErrorMessage = "An Error Ocurred.";

        [STAThread]
        private static void Main()
        {
            try
            {
                System.Threading.Thread.CurrentThread.Name = "FileDownloader - Main Thread";
                DebugLogWritter.Initialize();

                Activator activator = new Activator();
                try
                {
                    try
                    {
                        try
                        {
                            // A failed configuration update is logged, and startup continues with
                            // the configuration as it is.
                            new CustomConfigXml().UpdateToConfig();
                        }
                        catch (Exception exception)
                        {
                            DebugLogWritter.Error(
                                    System.Reflection.MethodInfo.GetCurrentMethod(),
                                    "Exception",
                                    exception);
                        }

                        // MUST BE CALLED!!
                        Glossary.Initialize();
                        // 表示スタイルを有効に設定
                        Application.EnableVisualStyles();
                        // テキストボックスコントロールの描画メソッド UseCompatibleTextRendering を false に設定
                        Application.SetCompatibleTextRenderingDefault(false);


                        bool isActiveFD;
                        // False means this process should not go on; isActiveFD decides whether
                        // the user is told why.
                        bool result = activator.Activate(out isActiveFD);

                        if (!result)
                        {
                            DebugLogWritter.Info(
                                System.Reflection.MethodInfo.GetCurrentMethod(),
                                "activator.Activate(out isActiveFD=[{0}])=[{1}]",
                                isActiveFD.ToString(),
                                result.ToString());

                            if (!isActiveFD)
                            {
                                using (DummyDialog dialog = new DummyDialog())
                                {
                                    string message = Glossary.GetFormatString(
                                        (int)GlossaryIDTable.ApplicationRunedMessage,
                                        ApplicationInfo.GetApplicationShortName());

                                    dialog.ShowInformationMessageBox(message);
                                }
                            }

                            return;
                        }

                        // Nothing keeps a reference to the window. Application.Run() without a
                        // form keeps the message loop going until Application.Exit is called.
                        new MainWindow();
                        Application.Run();
                    }
                    catch (Exception exception)
                    {
                        DebugLogWritter.Error(
                            System.Reflection.MethodInfo.GetCurrentMethod(),
                            "Exception",
                            exception);

                        // Rethrown so the outer catch can show it after the finally block has
                        // cleaned up.
                        throw exception;
                    }
                }
                finally
                {
                    activator.Dispose();
                    // 間違っても失敗しちゃダメ！
                    DebugLogWritter.Terminate();
                }
            }
            catch (Exception exception)
            {
                // Uses a fixed string rather than Glossary, which may not have been initialized if
                // the failure came early.
                MessageBox.ShowError(ErrorMessage + Environment.NewLine + exception.ToString());
            }
        }
    }
}
