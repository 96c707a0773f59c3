/*
 * Shows one fixed, centered progress window with a centered label while the engine loads.
 * ShowScreen builds the window on first use or after disposal and repaints it at once,
 * SetNormalMsg updates the label, and CloseScreen disposes the window so the next ShowScreen
 * builds a new one.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VRMCommon
{
    /// <summary>
    /// The window shown while the speech engine loads: its title and the step under way.
    /// </summary>
    public static class LoadingStatusScreen
    {
        public enum Mode
        {
            Normal,
        }

        private static Form screen;
        private static Label message;

        public static Mode ScreenMode { get; set; }

        public static string ScreenTitle { get; set; }

        public static void ShowScreen()
        {
            if (screen == null || screen.IsDisposed)
            {
                screen = new Form();
                screen.FormBorderStyle = FormBorderStyle.FixedDialog;
                screen.StartPosition = FormStartPosition.CenterScreen;
                screen.ControlBox = false;
                screen.ShowInTaskbar = false;
                screen.ClientSize = new Size(360, 80);
                message = new Label();
                message.Dock = DockStyle.Fill;
                message.TextAlign = ContentAlignment.MiddleCenter;
                screen.Controls.Add(message);
            }
            screen.Text = ScreenTitle;
            screen.Show();
            // Refresh paints synchronously, so the title and label appear even if the caller then
            // keeps the message loop busy.
            screen.Refresh();
        }

        public static void SetNormalMsg(string text)
        {
            // Text set before ShowScreen, or after CloseScreen, is dropped.
            if (message != null)
            {
                message.Text = text;
                message.Refresh();
            }
        }

        public static void CloseScreen()
        {
            if (screen != null)
            {
                screen.Close();
                screen.Dispose();
                // Both fields are cleared, so no later call touches the disposed controls.
                screen = null;
                message = null;
            }
        }
    }
}
