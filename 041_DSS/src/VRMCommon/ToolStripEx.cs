using System.Windows.Forms;

namespace VRMCommon
{
    /// <summary>
    /// A tool strip whose buttons answer the first click even when the window is not active
    /// (ClickThrough): the mouse activation is not eaten.
    /// </summary>
    public class ToolStripEx : ToolStrip
    {
        private const int WM_MOUSEACTIVATE = 0x21;
        private const int MA_ACTIVATE = 1;
        private const int MA_ACTIVATEANDEAT = 2;

        /// <summary>
        /// Whether a click on an inactive window also clicks the button under the mouse.
        /// </summary>
        public bool ClickThrough { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (ClickThrough && m.Msg == WM_MOUSEACTIVATE && m.Result == (System.IntPtr)MA_ACTIVATEANDEAT)
            {
                m.Result = (System.IntPtr)MA_ACTIVATE;
            }
        }
    }
}
