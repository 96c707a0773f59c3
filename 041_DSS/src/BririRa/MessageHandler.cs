using System.Windows.Forms;

namespace BririRa
{
    /// <summary>
    /// A hidden window that receives the player's graph notifications (WM_APP + 1, set with
    /// IMediaEventEx.SetNotifyWindow) and hands them to the player, on the thread that made it.
    /// A hidden control, since Mono's WinForms destroys no other window.
    /// </summary>
    internal class MessageHandler : Control
    {
        private const int WM_GRAPHNOTIFY = 0x8000 + 1;

        private readonly TCAudioControl _oAudioControl;

        public MessageHandler(TCAudioControl oAudioControl)
        {
            _oAudioControl = oAudioControl;
            CreateControl();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_GRAPHNOTIFY)
            {
                _oAudioControl.IsEndOfTheStream();
                return;
            }
            base.WndProc(ref m);
        }
    }
}
