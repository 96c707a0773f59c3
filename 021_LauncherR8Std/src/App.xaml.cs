/*
 * Runs the WPF application only when ExecuteAuthorize grants the single-instance lock named
 * "MultiSelector". A second launch gets null, so Main returns without ever creating a window.
 */
using System;
using System.Windows;

namespace LauncherR8Std
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        /**
         <summary>アプリケーションを起動認可オブジェクト</summary>
        */
        private static ExecuteAuthorize authorize;

        [STAThread]
        public static void Main()
        {
            // The finally block runs on every exit from Main, including an exception thrown by
            // Run, so a granted lock is disposed on each exit path.
            try
            {
                // アプリケーションを起動認可オブジェクトを取得して多重起動を抑止する
                authorize = ExecuteAuthorize.GetAuthorize(@"MultiSelector");

                if (null != authorize)
                {
                    App app = new App();
                    app.InitializeComponent();
                    app.Run();
                }
            }
            finally
            {
                if (null != authorize)
                {
                    // アプリケーションを起動認可オブジェクトを破棄
                    authorize.Dispose();
                }
            }
        }
    }
}
