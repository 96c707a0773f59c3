using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DSS.UtilityLib
{
    /// <summary>
    /// Keeps the system's AutoPlay from opening a connected recorder's drive while the program
    /// runs: the shell asks the windows with the registered message "QueryCancelAutoPlay", which
    /// this hidden window answers with 1 (cancel). Where the system has no such message (no
    /// AutoPlay), the window answers nothing.
    /// </summary>
    public class AutoPlayCanceler : NativeWindow
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern uint RegisterWindowMessage(string message);

        private readonly uint queryCancelAutoPlay;

        public AutoPlayCanceler()
        {
            try
            {
                queryCancelAutoPlay = RegisterWindowMessage("QueryCancelAutoPlay");
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                queryCancelAutoPlay = 0;
            }
            CreateParams window = new CreateParams();
            window.Caption = string.Empty;
            CreateHandle(window);
        }

        protected override void WndProc(ref Message m)
        {
            if (queryCancelAutoPlay != 0 && (uint)m.Msg == queryCancelAutoPlay)
            {
                m.Result = (IntPtr)1;
                return;
            }
            base.WndProc(ref m);
        }
    }
}
