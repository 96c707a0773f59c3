/*
 * Entry point. It sets up the WinForms visual styles, creates the model and the hidden form,
 * initializes the model, and runs the message loop on the form. The model is disposed after the
 * loop ends. Any exception is logged as fatal, and the leave log is always written.
 */
using System;
using System.Windows.Forms;
using DSS.UpdateManagerLibrary;
using interop.SoltaRel;
using static DSS.UpdateManagerLibrary.UpdateManagerCommon;

namespace UpdateManager
{
    static class Program
    {
        // とりあえず、モデルのポインタを保持しておきます
        public static UpdateManagerModel _model;
        public static HiddenForm _form;

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Per the existing note, Logger must not be used before this first call.
            Logger.Info("Program", "Main", "enter");// このログ出力より前にLogger使うな！
            try{
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                //
                //	初期化
                //
                _model = new UpdateManagerModel();
                // The form is created before the model is initialized.
                _form = new HiddenForm();
                _model.Initialize();

                //
                //	メッセージループ
                //
                Application.Run(_form);

                //
                //	終了
                //
                _model.Dispose();
            }
            catch(Exception e)
            {
                Logger.Fatal("Program", "Main", e.Message, e);
            }
            finally{
                Logger.Info("Program", "Main", "leave");
            }
        }
    }
}
