/*
 * Entry point of the resident process. It returns early when launched with -s while automatic
 * start is off. Otherwise it uses Activator to refuse a second copy and, on success, builds WDMain
 * and runs a message loop with no main form until Application.Exit ends it. Any exception ends the
 * process without a message.
 */
using System;
using System.Windows.Forms;
using Minoza.Audio.WCSCore.Util;

namespace Minoza.Audio.WD
{
    /// <summary>
    /// WD起動プログラム
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 起動関数
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                #region スレッド

                System.Threading.Thread.CurrentThread.Name = "WirelessDownloader - Main Thread";

                #endregion
                // The -s argument marks an automatic launch; without it the automatic-start
                // setting is not checked.
                if (Array.IndexOf(Environment.GetCommandLineArgs(), "-s", 0) != -1)
                {//呼び出し引数から自動起動が解除されている場合は起動しない。
                    if (!CommonMethods.IsEnableAutomaticStart())
                    {
                        return;
                    }
                }

                // Created before the inner try, so the finally block can dispose it on every path
                // that follows.
                Activator wirelessDownloaderActivator = new Activator();
                try
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    bool isActiveWirelessDownloader;

                    // Returning here still runs the finally block; Dispose finds no handle to
                    // close, because none was taken.
                    if (!wirelessDownloaderActivator.Activate(out isActiveWirelessDownloader))
                    {
                        //アクティベート失敗
                        return;
                    }

                    //残留プロセス起動
                    WDMain wdmainClass=new WDMain();
                    // No form is passed, so WDMain stays hidden and the loop runs until
                    // WDMain.Terminate calls Application.Exit.
                    Application.Run();//アプリケーションの実行  

                }
                catch (Exception ex)
                {
                    // Rethrowing still runs the finally block before the outer catch swallows the
                    // exception.
                    throw;
                }
                finally
                {
                    // Closing the mutex lets a later launch start again.
                    wirelessDownloaderActivator.Dispose();
                }
            }
            catch (Exception ex)
            {
                //何もしない
            }

        }
    }
}
